using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class noSaveBtn : MonoBehaviour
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
        Invoke("goSelect", 0.5f);
    }
    void goSelect()
    {
        // Returns to Select without writing any save keys, so the current layout is lost.
        pazuMain.EndPopFlg = 0;

        //確認を消す
        Can2.enabled = false;

        SceneManager.LoadScene("Select");
    }
}
