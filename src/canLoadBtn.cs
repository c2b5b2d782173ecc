using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class canLoadBtn : MonoBehaviour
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
        //ポップアップキャンセル
        Invoke("cancelPopup", 0.5f);
    }
    void cancelPopup(){

        // Clearing LoadPopFlg lets gameStart and galStart respond again; both ignore clicks while
        // it is 1.
        titleMain.LoadPopFlg = 0;

        //確認を消す
        Can2.enabled = false;
    }


}
