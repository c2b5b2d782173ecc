/*
 * Runs the gallery screen for one fixed Stage. It finds three mode buttons, shows the first
 * MaxMode of them, and enables each one only when the stored ClearNan level for the stage reaches
 * it. It then loads the Stella count stored for the current Mode. galBtn changes Mode and calls
 * readStella, and Update redraws the three stella icons from that count every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class galMain : MonoBehaviour
{
    public GameObject Motoe;

    public static int Stage = 8;
    public static int Mode = 2;

    public static int Stella = 0;

    public static int MaxMode = 0;

    GameObject[] Btn = new GameObject[4];

    public Text Modtxt;

    public GameObject[] SpStella;
    private string[] ModeName;

    // Start is called before the first frame update
    void Start()
    {
        ModeName = new string[6] { "", "超簡単", "簡単", "普通", "難しい", "超難しい" };

        // Mode is static and keeps its value across scene loads, so it is set back to 2 each time
        // the scene starts.
        Mode = 2;

        Modtxt.text = ModeName[Mode];

        int ClearLevel;
        for (int i = 0; i < 3; i++)
        {
            Btn[i] = GameObject.Find("Button" + (i + 1).ToString());
        }

        ClearLevel = PlayerPrefs.GetInt("ClearNan" + Stage.ToString(), 1);
        for (int i = 0; i < 3; i++)
        {
            if (i < MaxMode)
            {
                Btn[i].SetActive(true);
                // Button i needs level i + 2. With ClearLevel 3, buttons 0 and 1 are enabled and
                // button 2 is not.
                if (ClearLevel >= (i + 2))
                {
                    Btn[i].GetComponent<Button>().interactable = true;
                }
                else
                {
                    Btn[i].GetComponent<Button>().interactable = false;
                }
            }
            else
            {
                Btn[i].SetActive(false);
            }
        }

        readStella();

    }

    // Update is called once per frame
    void Update()
    {
        showStella();
    }

    public void readStella()
    {
        Modtxt.text = ModeName[Mode];

        Stella = PlayerPrefs.GetInt("ClearStella" + Stage.ToString() + "_" + Mode.ToString(), 0);
    }

    public void showStella()
    {
        for (int i = 0; i < 3; i++)
        {
            if (i < Stella)
            {
                SpStella[i].GetComponent<stella>().chgImg(1);
            }
            else
            {
                SpStella[i].GetComponent<stella>().chgImg(0);
            }
        }
    }


}
