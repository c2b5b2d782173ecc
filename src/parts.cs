/*
 * A draggable puzzle piece. Start reads the grid size, origin, Stage and Mode from the pazuMain on
 * Main, works out the piece's target position from No, and loads its sprite. A press snaps its
 * angle to a right angle, records the grab offset and raises the piece through zsort, and dragging
 * then follows the pointer. On release, a tap shorter than 0.15 s turns the piece 90 degrees. If
 * the piece then lies near its target at angle 0 it snaps into place, sets OkFlg and calls
 * ckClear; otherwise it is clamped to pazuMain's limits.
 */
using UnityEngine;
using DG.Tweening;

public class parts : MonoBehaviour
{
    public int No;
    public int Kakudo;
    public GameObject Main;

    private int CkFlg;

    public int OkFlg;

    private float LEFT = -2.564492f;
    private float TOP = 4.324734f;

    private float Wd = 0.82f;

    private float Sx, Sy;

    private float Gp = 0.2f;

    /// <summary>
    /// -200 means no saved order. ReadParts sets a stored value here, and chgImg then applies it in
    /// place of No + 1.
    /// </summary>
    [System.NonSerialized]
    public int Odr = -200;

    public SpriteRenderer spriteRenderer;

    private float currentTime = 0f;
    private float SLeft, STop;

    int Stage;
    int Mode;

    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();

        spriteRenderer.sortingOrder = No + 1; 

        Main = GameObject.Find("Main");       

        int Yoko = Main.GetComponent<pazuMain>().Yoko;

        Wd = 4.946f / Yoko;

        LEFT = Main.GetComponent<pazuMain>().LEFT;
        TOP = Main.GetComponent<pazuMain>().TOP;

        Stage = pazuMain.Stage;
        Mode = pazuMain.Mode; 

        //正解座標
        SLeft=LEFT + (((No - 1) % Yoko) * Wd);
        // Pieces are numbered from 1 in row-major order. With Yoko 4, No 6 is column 1, row 1, so
        // SLeft = LEFT + Wd and STop = TOP - Wd.
        STop=TOP - (((No - 1) / Yoko) * Wd);

        // These Nos form the last row in modes 1, 3 and 5 (for example 13-15 with Yoko 3 and Tate
        // 5), which pazuMain builds from subparts. Their target is raised by a quarter cell.
        if(Mode==1&&No>12 || (Mode==3&&No>35) || (Mode==5&&No>70)){
            //座標調整
            STop += Wd/4;
        }
        

        transform.position = new Vector3(transform.position.x, transform.position.y, (Main.GetComponent<pazuMain>().PazKazu - No));

        //読み込んだ画像をスプライトレンダラーに渡す
        chgImg();
    }

    public void chgImg()
    {

        Sprite mySprite = Resources.Load<Sprite>("stage" + Stage.ToString() + "/parts" + Mode.ToString() + "_" + No.ToString());

        //スプライトの変更
        spriteRenderer.sprite = mySprite;

        if(Odr!=-200){
            spriteRenderer.sortingOrder=Odr;
        }

    }

    // Update is called once per frame
    void Update()
    {
        //フレームの経過時間を加算していく
        currentTime += Time.deltaTime;
    }

    void OnMouseDown()
    {
        if (Main.GetComponent<pazuMain>().ClearFlg == 1)
        {
            return;
        }

        //終了ポップアップ表示中はダメ
        if (pazuMain.EndPopFlg == 1)
        {
            return;
        }

        CkFlg = 1;

        if((Kakudo % 90) != 0)
        {
            // Rounds to the nearest multiple of 90. For example, 130 becomes 175 / 90 * 90 = 90,
            // and 320 becomes 360, which wraps to 0.
            Kakudo = (Kakudo + 45) / 90 * 90;
            Kakudo %= 360;
            transform.rotation = Quaternion.Euler(0, 0, Kakudo);

        }

        var mousePosition = Input.mousePosition;
        var objectPointInScreen = Camera.main.ScreenToWorldPoint(mousePosition);
        Sx = objectPointInScreen.x - this.transform.position.x;
        Sy = objectPointInScreen.y - this.transform.position.y;

        if (spriteRenderer.sortingOrder != Main.GetComponent<pazuMain>().PazKazu)
        {
            Main.GetComponent<pazuMain>().zsort(No);
        }
        
        currentTime = 0f;

    }
    void OnMouseUp()
    {  
        CkFlg = 0;

        if (currentTime<0.15f)
        {
            Kakudo += 90;
            Kakudo %= 360;            
            this.transform.DORotate(new Vector3(0, 0, Kakudo), 0.3f);
        }



    float Tx = transform.position.x;
    float Ty = transform.position.y;

        // The snap tolerance is Gp (0.2) on each axis, and a piece snaps only at angle 0.
        if (Tx<SLeft+Gp && Tx>SLeft-Gp && Ty<STop+Gp && Ty>STop-Gp && Kakudo == 0)
        {
            //座標合わせる
            Tx = SLeft;
            Ty = STop;
            transform.position = new Vector3(Tx, Ty, transform.position.z);
            OkFlg = 1;

            Main.GetComponent<pazuMain>().ckClear();

            return;
        }

        OkFlg = 0;

        // x is clamped to [LimitLt, -LimitLt] and y to [-LimitTp, LimitTp]. With the defaults,
        // both ranges are [-5, 5].
        if (Tx < pazuMain.LimitLt)
        {
            Tx = pazuMain.LimitLt;
        }
        else if (Tx > -pazuMain.LimitLt)
        {
            Tx = -pazuMain.LimitLt;
        }

        if (Ty > pazuMain.LimitTp)
        {
            Ty = pazuMain.LimitTp;
        }
        else if (Ty < -pazuMain.LimitTp)
        {
            Ty = -pazuMain.LimitTp;
        }

        transform.position = new Vector3(Tx, Ty, transform.position.z);
    }


    void OnMouseDrag()
    {
        if (CkFlg==0)
        {
            return;
        }

        //マウス座標を取得
        Vector3 mousePosition = Input.mousePosition;
        
        //マウス座標をワールド座標に変換
        Vector3 objectPointInScreen = Camera.main.ScreenToWorldPoint(mousePosition);

        //マウス座標を移動
        objectPointInScreen.z = 1f;
        // Subtracting the grab offset keeps the piece's grabbed point under the pointer, so its
        // centre does not jump to the pointer.
        objectPointInScreen.x = (objectPointInScreen.x - Sx);
        objectPointInScreen.y = (objectPointInScreen.y - Sy);

        transform.position = objectPointInScreen;

    }



}
