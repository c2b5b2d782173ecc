using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class galStart : MonoBehaviour
{
    public Button Btn;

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

        // GalMode must be set before Select loads, because selectMain reads it once in Start to
        // choose its list.
        selectMain.GalMode = 1;
        Invoke("goSelect", 0.5f);

    }
    void goSelect()
    {
        SceneManager.LoadScene("Select");
    }

}
