using UnityEngine;
using UnityEngine.UI;

public class galBtn : MonoBehaviour
{
    public GameObject Motoe;
    public GameObject Main;
    public Button Btn;
    public int Mod;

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
        // Set the static Mode first, because readStella builds its PlayerPrefs key from
        // galMain.Mode.
        galMain.Mode = Mod;

        Motoe.GetComponent<galReadMotoe>().chgImg(Mod);

        Main.GetComponent<galMain>().readStella();
    }
}
