using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class gameStart : MonoBehaviour
{
    public Button Btn;
    public Canvas Can2;

    // Start is called before the first frame update
    void Start()
    {
        Btn.onClick.AddListener(TaskOnClick);

    }

    // Update is called once per frame
    void Update()
    {
    }

    void TaskOnClick()
    {
        //ポップアップ表示中はダメ
        if (titleMain.LoadPopFlg == 1)
        {
            return;
        }

        int Nowstage = PlayerPrefs.GetInt("NowStage", 0);

        //通常モード
        selectMain.GalMode = 0;

        // A nonzero NowStage means a suspended puzzle exists, so ask about resuming instead.
        // LoadPopFlg 1 blocks both title buttons until a popup button clears it.
        if (Nowstage > 0)
        {
            titleMain.LoadPopFlg = 1;

            //確認を出す
            Can2.enabled = true;
            return;
        }
        Invoke("goSelect", 0.5f);
    }
    void goSelect(){
        SceneManager.LoadScene("Select");
    }


}
