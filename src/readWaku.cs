using UnityEngine;

public class readWaku : MonoBehaviour
{
    public SpriteRenderer spriteRenderer;
    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();

        //読み込んだ画像をスプライトレンダラーに渡す
        chgImg();
    }

    public void chgImg()
    {
        // Frame sprite from stage<Stage>/waku<Mode>, read from the static values when Start runs.
        Sprite mySprite = Resources.Load<Sprite>("stage" + pazuMain.Stage.ToString() + "/waku"+pazuMain.Mode.ToString());

        //スプライトの変更
        spriteRenderer.sprite = mySprite;
    }


    // Update is called once per frame
    void Update()
    {
        
    }





}
