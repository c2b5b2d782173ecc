using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class selCansel : MonoBehaviour
{
    public Button Btn;//ボタンオブジェクトをフィールドに公開

    private Canvas Can2;

    // Start is called before the first frame update
    void Start()
    {
        Btn.onClick.AddListener(TaskOnClick);//ボタンがクリックされたときに、TaskOnClickが動くように登録

        // Looked up by name, so the scene needs an object named Canvas2 with a Canvas component.
        Can2 = GameObject.Find("Canvas2").GetComponent<Canvas>();

    }

    // Update is called once per frame
    void Update()
    {
    }

    void TaskOnClick()
    {
        // Clearing PopFlg makes selStage respond to clicks again.
        selStage.PopFlg = 0;
        Can2.enabled = false;


    }
}
