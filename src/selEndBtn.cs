using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class selEndBtn : MonoBehaviour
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
        Invoke("goTitle", 0.5f);
    }
    void goTitle(){
        // Loads by name, so a scene with exactly this name must be in the build list.
        SceneManager.LoadScene("title");
    }
}
