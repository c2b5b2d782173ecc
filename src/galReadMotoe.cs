using UnityEngine;

public class galReadMotoe : MonoBehaviour
{
    public SpriteRenderer spriteRenderer;
    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();

        //読み込んだ画像をスプライトレンダラーに渡す
        chgImg(2);
    }

    public void chgImg(int mod)
    {
        // Loads Resources path stage<Stage>/motoe<mod>; Start passes 2 to match galMain's initial
        // Mode.
        Sprite mySprite = Resources.Load<Sprite>("stage" + galMain.Stage.ToString() + "/motoe"+mod.ToString());

        //スプライトの変更
        spriteRenderer.sprite = mySprite;
    }


    // Update is called once per frame
    void Update()
    {
        
    }





}
