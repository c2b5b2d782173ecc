using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class titleMain : MonoBehaviour
{
    /// <summary>
    /// Static, so the value is shared by all instances and survives scene loads.
    /// </summary>
    [System.NonSerialized]
    static public int LoadPopFlg;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
