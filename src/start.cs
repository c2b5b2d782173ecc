using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class start : MonoBehaviour
{
    public Button Btn;

    public int Mod = 1;

    // Use this for initialization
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
		// Releases the popup lock from selStage so stage taps respond again.
		selStage.PopFlg = 0;
        pazuMain.Mode = Mod;
        Invoke("goMain", 0.5f);
    }

    void goMain()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("Main");
    }
}
