/*
 * Builds and tracks the puzzle board. When NowStage is above zero, Start takes Stage, Mode and
 * Stella from the save. It then picks the piece count, grid, prefabs and board origin for the
 * Mode, and either scatters new pieces at random angles or restores them from the saved keys and
 * clears NowStage. Pieces call zsort when pressed and ckClear after snapping. ckClear marks the
 * clear, shows the picture and records progress in PlayerPrefs. The static fields are shared with
 * the button scripts and keep their values across scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class pazuMain : MonoBehaviour
{
    public GameObject parts1;
    public GameObject parts2;
    public GameObject parts3;
    public GameObject parts4;
    public GameObject parts5;
    public GameObject parts3_2;
    public GameObject parts4_2;
    public GameObject parts5_2;

    public GameObject Motoe2;

    public Text ClrTxt;

    /// <summary>
    /// Because these fields are static, values set before this scene loads carry over. Start
    /// overwrites them only from a save, and it sets Stella to 3 for a new game.
    /// </summary>
    [System.NonSerialized]
    public static int Mode = 3, Stage = 3, Stella = 3;

    [System.NonSerialized]
    public int PazKazu = 54;

    /// <summary>
    /// The array has a fixed capacity of 200, and the largest PazKazu set below is 77.
    /// </summary>
    [System.NonSerialized]
    public GameObject[] Parts = new GameObject[200];

    private GameObject parts;
    private GameObject subparts;


    [System.NonSerialized]
    public int Yoko = 4;

    [System.NonSerialized]
    public int Tate = 6;

    [System.NonSerialized]
    public float LEFT = -4.224492f;

    [System.NonSerialized]
    public float TOP = 4.324734f;

    [System.NonSerialized]
    public int ClearFlg;

    public static float LimitLt = -5.0f;
    public static float LimitTp = 5.0f;

    [System.NonSerialized]
    public static int EndPopFlg = 0;

    public GameObject[] SpStella;

    // Start is called before the first frame update
    void Start()
    {
        // A NowStage above zero marks a suspended game. saveBtn writes it, and it is reset to 0
        // below once it has been read.
        int Loadstage = PlayerPrefs.GetInt("NowStage", 0);
        //中断データあり
        if (Loadstage > 0)
        {
            Stage = Loadstage;
            Mode = PlayerPrefs.GetInt("Mode", 0);
            Stella = PlayerPrefs.GetInt("Stella", 0);
        }

        // Modes 1, 3 and 5 also set subparts, the prefab used for their last row of pieces.
        if (Mode == 4)
        {
            PazKazu = 54;
            Yoko = 6;
            Tate = 9;
            this.parts = parts1;

            LEFT = -4.266f;
            TOP = 4.342f;
        }
        else if (Mode == 2)
        {
            PazKazu = 24;
            Yoko = 4;
            Tate = 9;
            this.parts = parts2;

            LEFT = -4.06f;
            TOP = 4.132f;
        }
        else if (Mode == 1)
        {
            PazKazu = 15;
            Yoko = 3;
            Tate = 5;
            this.parts = parts3;
            subparts = parts3_2;            

            LEFT = -3.850f;
            TOP = 3.92f;
        }
        else if (Mode == 3)
        {
            PazKazu = 40;
            Yoko = 5;
            Tate = 8;
            this.parts = parts4;
            subparts = parts4_2;

            LEFT = -4.182f;
            TOP = 4.26f;

        }
        else if (Mode == 5)
        {
            PazKazu = 77;
            Yoko = 7;
            Tate = 11;
            this.parts = parts5;
            subparts = parts5_2;

            LEFT = -4.33f;
            TOP = 4.406f;

        }

        //新規作成
        if (Loadstage == 0){            
            MakeParts();
            Stella = 3;

        }
        else
        {
            //続きから
            ReadParts();

            //続きから消す
            PlayerPrefs.SetInt("NowStage", 0);
            // NowStage is cleared and saved at once, so a suspended game can be resumed only once
            // unless it is saved again.
            PlayerPrefs.Save();

        }

    }

    // Update is called once per frame
    void Update()
    {
        showStella();
    }

    void MakeParts()
    {
        //ランダム座標生成
        for (int i = 0; i < PazKazu; i++)
        {
            float X, Y;
            // The spawn ranges for x and y are the same for every Mode. z is i + 1, and the
            // rotation is any whole degree from 0 to 359.
            X = Random.Range(-2.564492f, 2.488619f);
            Y = Random.Range(-3.300000f, 4.324734f);

            Vector3 Sp3 = new Vector3(X, Y, i + 1);
            int Kaku = Random.Range(0, 360);

            // Index i is No - 1, so i > 11 here matches No > 12 in parts.
            if(Mode==1&&i>11 || (Mode==3&&i>34) || (Mode==5&&i>69) ){
                Parts[i] = Instantiate(subparts, Sp3, Quaternion.Euler(0, 0, Kaku));
            }else{
                Parts[i] = Instantiate(this.parts, Sp3, Quaternion.Euler(0, 0, Kaku));
            }
            Parts[i].GetComponent<parts>().No = i + 1;
            Parts[i].GetComponent<parts>().Kakudo = Kaku;

        }

    }

    void ReadParts()
    {
        //保存した座標を読み込む
        for (int i = 0; i < PazKazu; i++)
        {
            // キー名を定義
            string Xs = "X" + i.ToString();
            string Ys = "Y" + i.ToString();
            string Zs = "Z" + i.ToString();

            // A missing key defaults to 0, which puts that piece at the origin.
            float X = PlayerPrefs.GetFloat(Xs, 0);
            float Y = PlayerPrefs.GetFloat(Ys, 0);
            float Z = PlayerPrefs.GetFloat(Zs, 0);

            Vector3 Sp3 = new Vector3(X, Y, Z);

            // キー名を定義
            string Kakudo = "Kakudo" + i.ToString();

            int Kaku = PlayerPrefs.GetInt(Kakudo, 0);

            if (Mode == 1 && i > 11 || (Mode == 3 && i > 34) || (Mode == 5 && i > 69))
            {
                Parts[i] = Instantiate(subparts, Sp3, Quaternion.Euler(0, 0, Kaku));
            }
            else
            {
                Parts[i] = Instantiate(this.parts, Sp3, Quaternion.Euler(0, 0, Kaku));
            }
            Parts[i].GetComponent<parts>().No = i + 1;
            Parts[i].GetComponent<parts>().Kakudo = Kaku;

            // キー名を定義
            string Order = "Order" + i.ToString();

            // Odr makes parts.chgImg apply the saved sortingOrder after the No + 1 that Start
            // assigns.
            Parts[i].GetComponent<parts>().Odr = PlayerPrefs.GetInt(Order, 0);

            // キー名を定義
            string OkFlg = "OkFlg" + i.ToString();

            Parts[i].GetComponent<parts>().OkFlg = PlayerPrefs.GetInt(OkFlg, 0);

        }


    }

    /// <summary>
    /// Brings piece No n to the top. Every piece drawn above it drops one sortingOrder and moves
    /// one unit further in z, then n takes order PazKazu and z 0. For example, if n has order 5 and
    /// others have 6 and 7, those become 5 and 6, and n becomes PazKazu.
    /// </summary>
    public void zsort(int n)
    {
        for (int i = 0; i < PazKazu; i++)
        {

            if (Parts[i].GetComponent<parts>().spriteRenderer.sortingOrder > Parts[n - 1].GetComponent<parts>().spriteRenderer.sortingOrder)
            {
                //スプライトレンダリングのソートオーダープロパティ
                Parts[i].GetComponent<parts>().spriteRenderer.sortingOrder -= 1;

                Parts[i].transform.position = new Vector3(Parts[i].transform.position.x, Parts[i].transform.position.y, Parts[i].transform.position.z + 1);
            }
        }
        Parts[n - 1].GetComponent<parts>().spriteRenderer.sortingOrder = PazKazu;
        Parts[n - 1].transform.position = new Vector3(Parts[n - 1].transform.position.x, Parts[n - 1].transform.position.y, 0);

    }

    /// <summary>
    /// Sets every piece to angle 0 and leaves its position alone. OkFlg is not touched, so a piece
    /// counts as placed only after its next release.
    /// </summary>
    public void allRotate()
    {
        for (int i = 0; i < PazKazu; i++)
        {
            Parts[i].GetComponent<parts>().Kakudo = 0;
            Parts[i].GetComponent<parts>().transform.rotation = Quaternion.Euler(0, 0, 0);
        }

    }

    /// <summary>
    /// Declares a clear only when every piece has OkFlg 1, and only once per scene because of
    /// ClearFlg. It then raises the stored ClearStage, the stage's ClearNan and the stage-and-mode
    /// ClearStella, each only when the new value is higher, and saves the prefs once if any of them
    /// changed.
    /// </summary>
    public void ckClear()
    {
        int Flg = 1;
        int SaveFlg = 0;

        //一回クリアしていたら出さない
        if (ClearFlg == 1)
        {
            return;
        }

        for (int i = 0; i < PazKazu; i++)
        {
            if (Parts[i].GetComponent<parts>().OkFlg == 0)
            {
                Flg = 0;
                break;
            }

        }
        if (Flg == 1)
        {
            ClearFlg = 1;
            //各自クリアポップを出す
            ClrTxt.text = "Clear!";

            Motoe2.SetActive(true);

            //ストーリークリアしたステージを保存
            int Cl = PlayerPrefs.GetInt("ClearStage", 0);
            if (Stage > Cl)
            {
                SaveFlg = 1;
                // クリアしたステージを保存
                PlayerPrefs.SetInt("ClearStage", Stage);
            }

            //クリアした最大難易度を保存
            int Cln = PlayerPrefs.GetInt("ClearNan" + Stage.ToString(), 1);
            if (Mode > Cln)
            {
                SaveFlg = 1;
                // クリアした難易度ステージを保存
                PlayerPrefs.SetInt("ClearNan" + Stage.ToString(), Mode);
            }

            //魔法石最大数を保存
            int ClSt = PlayerPrefs.GetInt("ClearStella" + Stage.ToString() + "_" + Mode.ToString(), 0);
            if (Stella > ClSt)
            {
                SaveFlg = 1;
                // クリアした難易度魔法石を保存
                PlayerPrefs.SetInt("ClearStella" + Stage.ToString() + "_" + Mode.ToString(), Stella);
            }

            if (SaveFlg == 1)
            {
                PlayerPrefs.Save();
            }

        }
    }

    /// <summary>
    /// Lights the first Stella of the three icons. For example, Stella 2 lights icons 0 and 1;
    /// values of 3 or more light all three, and 0 or less lights none.
    /// </summary>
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
