/*
 * A button on the puzzle screen that sets every piece to angle zero through pazuMain.allRotate.
 * Presses are ignored once the puzzle is cleared or while the end popup is up, and only the first
 * accepted press spends one Stella.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class allRotate : MonoBehaviour {
    public GameObject Main;
    public Button Btn;

    private int FstFlg;
    // Start is called before the first frame update
    void Start() {
        Main = GameObject.Find("Main");        
        Btn.onClick.AddListener(TaskOnClick);
    }

    // Update is called once per frame
    void Update() {

    }

    void TaskOnClick() {
        if (Main.GetComponent<pazuMain>().ClearFlg == 1)
        {
            return;
        }

        //終了ポップアップ表示中はダメ
        if (pazuMain.EndPopFlg == 1)
        {
            return;
        }

        //最初のみ魔法石を消費させる
        if (FstFlg == 0)
        {
            // FstFlg belongs to this component and is never reset, so every later press in the
            // scene is free.
            FstFlg = 1;
            pazuMain.Stella--;
            Main.GetComponent<pazuMain>().showStella();
        }

        Main.GetComponent<pazuMain>().allRotate();

    }
}
