/*
 * Toggles the Motoe object on each button click, unless the puzzle is cleared or its end popup is
 * showing. The first toggle for this object lowers pazuMain.Stella by one and refreshes its
 * display; later clicks only toggle.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class showPic : MonoBehaviour
{
    public GameObject Motoe;
    public GameObject Main;
    public Button Btn;
    int FstFlg = 0;
    int Flg = 0;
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
        if (Main.GetComponent<pazuMain>().ClearFlg == 1)
        {
            return;
        }
        if(pazuMain.EndPopFlg == 1)
        {
            return;
        }
        if(FstFlg == 0)
        {
            FstFlg = 1;
            pazuMain.Stella--;
            Main.GetComponent<pazuMain>().showStella();
        }
        if (Flg == 0)
        {
            Flg = 1;
            Motoe.SetActive(true);
        }
        else
        {
            Flg = 0;
            Motoe.SetActive(false);
        }
    }
}
