/*
 * Suspends the puzzle. On click it writes Stage, Mode and Stella, and for each of pazuMain's
 * PazKazu pieces its angle, placed flag, position and sortingOrder under keys indexed by piece. It
 * then saves the prefs and, half a second later, clears the end popup state and loads Title.
 * pazuMain.ReadParts reads the same keys back when NowStage is above zero.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class saveBtn : MonoBehaviour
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
        // A nonzero NowStage is what lets the title and puzzle scenes treat this save as
        // resumable.
        PlayerPrefs.SetInt("NowStage", pazuMain.Stage);
        PlayerPrefs.SetInt("Mode", pazuMain.Mode);
        PlayerPrefs.SetInt("Stella", pazuMain.Stella);

        // ここでセーブしたい変数処理を実行！
        for (int i = 0; i < Main.GetComponent<pazuMain>().PazKazu; i++)
        {
            // キー名を定義
            string Kakudo = "Kakudo" + i.ToString();

            PlayerPrefs.SetInt(Kakudo, Main.GetComponent<pazuMain>().Parts[i].GetComponent<parts>().Kakudo);

            // キー名を定義
            string OkFlg = "OkFlg" + i.ToString();

            PlayerPrefs.SetInt(OkFlg, Main.GetComponent<pazuMain>().Parts[i].GetComponent<parts>().OkFlg);

            // キー名を定義
            string Xs = "X" + i.ToString();
            string Ys = "Y" + i.ToString();
            string Zs = "Z" + i.ToString();

            PlayerPrefs.SetFloat(Xs, Main.GetComponent<pazuMain>().Parts[i].GetComponent<parts>().transform.position.x);
            PlayerPrefs.SetFloat(Ys, Main.GetComponent<pazuMain>().Parts[i].GetComponent<parts>().transform.position.y);
            PlayerPrefs.SetFloat(Zs, Main.GetComponent<pazuMain>().Parts[i].GetComponent<parts>().transform.position.z);


            // キー名を定義
            string Order = "Order" + i.ToString();

            // The saved sortingOrder comes back through parts.Odr, so the pieces keep their
            // stacking order when the game is resumed.
            PlayerPrefs.SetInt(Order, Main.GetComponent<pazuMain>().Parts[i].GetComponent<parts>().spriteRenderer.sortingOrder);

        }

        // セーブ忘れないようにn
        PlayerPrefs.Save();

        //タイトルに戻る
        Invoke("goTitle", 0.5f);
    }

    void goTitle(){

        pazuMain.EndPopFlg = 0;

        Can2.enabled = false;
        SceneManager.LoadScene("Title");
    }

}
