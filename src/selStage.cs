/*
 * Opens a stage from the select screen on click. In gallery mode, stages up to
 * selectMain.ClearStage count as open; the number of true Mod entries becomes galMain.MaxMode and
 * the Gallery scene loads after half a second. Otherwise, stages up to one past ClearStage open
 * the mode popup on Canvas2 and set the shared PopFlg, which blocks further clicks until start
 * resets it.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class selStage : MonoBehaviour
{
    public int Stg;
    /// <summary>
    /// Read at indexes 0 to 3, so it needs at least four entries; a true entry keeps that mode's
    /// button shown.
    /// </summary>
    public bool[] Mod;
    Canvas Can2;
    [System.NonSerialized]
    static public int PopFlg = 0;
    [System.NonSerialized]
    public int SelectFlg = 0;


    GameObject[] Btn = new GameObject[4];


    // Use this for initialization
    void Start()
    {
        Can2 = GameObject.Find("Canvas2").GetComponent<Canvas>();
        for (int i = 0; i < Btn.Length; i++)
        {
            Btn[i] = GameObject.Find("MdBtn" + i.ToString());
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnMouseDown()
    {
        if (PopFlg == 1)
        {
            return;
        }

        if (selectMain.GalMode == 1)
        {
            if (selectMain.ClearStage < (Stg))
            {
                return;
            }
            galMain.Stage = Stg;
            int cnt = 0;
            for (int i = 0; i < 4; i++)
            {
                if (Mod[i])
                {
                    cnt++;
                }
            }
            galMain.MaxMode = cnt;
            Invoke("goGal", 0.5f);
            return;
        }


        if (selectMain.ClearStage < (Stg - 1))
        {
            return;
        }
        PopFlg = 1;
        // Defaults to 1 when nothing is saved, so only button 0 is enabled; a saved 3 enables
        // buttons 0 to 2.
        int nan = PlayerPrefs.GetInt("ClearNan" + Stg.ToString(), 1);

        pazuMain.Stage = Stg;

        for (int i = 0; i < Btn.Length; i++)
        {
            if (Mod[i])
            {
                if (nan > i)
                {
                    Btn[i].GetComponent<Button>().interactable = true;
                }
                else
                {
                    Btn[i].GetComponent<Button>().interactable = false;
                }
            }


            //隠される処理
            Btn[i].SetActive(Mod[i]);
        }

        pazuMain.Stage = Stg;
        Can2.enabled = true;
    }

    void goGal()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("Gallery");
    }
}
