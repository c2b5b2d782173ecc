/*
 * Sets up the stage select screen. It sets the title text by GalMode and hides each Lock whose
 * index is unlocked by the stored ClearStage, which is capped at 3 in normal mode and 4 in gallery
 * mode.
 */
using UnityEngine;
using UnityEngine.UI;

public class selectMain : MonoBehaviour
{
    public static int LoadPopFlg = 0;

    public static int MaxStage = 8;

    public static int ClearStage = 0;

    public static int GalMode = 0; //gallaryか通常か0が通常,1がgallary
    public Text Txt;
    public GameObject[] Lock;

    // Start is called before the first frame update
    void Start()
    {
        ClearStage = PlayerPrefs.GetInt("ClearStage", 0);

        int Add=0;
        if(GalMode==0){
            Add=1;
            Txt.text="ステージセレクト";
            if(ClearStage>3){
                ClearStage=3;
            }
        }else{
            Txt.text="ギャラリーセレクト";
            if(ClearStage>4){
                ClearStage=4;
            }
        }

        for (int i = 0; i < Lock.Length; i++)
        {
            // Normal mode shifts the unlocks by one. With ClearStage 2, locks 0 to 2 are hidden in
            // normal mode, but only locks 0 and 1 in gallery mode.
            if (ClearStage > i-Add)
            {
                Lock[i].SetActive(false);
            }
            else
            {
                Lock[i].SetActive(true);
            }
        }

    }

    // Update is called once per frame
    void Update()
    {

    }
}
