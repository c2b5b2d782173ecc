using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class galEndBtn : MonoBehaviour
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
        // With GalMode 1, Select lists only cleared stages and shows the gallery title.
        selectMain.GalMode = 1;
        Invoke("goSelect", 0.5f);
    }
    void goSelect(){
        SceneManager.LoadScene("Select");
    }

}
