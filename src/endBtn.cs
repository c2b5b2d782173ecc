using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class endBtn : MonoBehaviour
{
    public Button Btn;
    public GameObject Main;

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
        //ポップアップ中はダメ
        if (pazuMain.EndPopFlg == 1)
        {
            return;
        }

        // A cleared puzzle has nothing to suspend, so it goes straight to Select without the
        // prompt.
        if (Main.GetComponent<pazuMain>().ClearFlg == 1)
        {
            Invoke("goSelect", 0.5f);

            return;
        }

        //中断の時は続行する確認を出す
        pazuMain.EndPopFlg = 1;

        //確認を出す
        Can2.enabled = true;

    }
    void goSelect(){
        SceneManager.LoadScene("Select");
    }
}
