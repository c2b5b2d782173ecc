using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class stella : MonoBehaviour
{
    public SpriteRenderer spriteRenderer;
    public Sprite[] sprite;
    // Use this for initialization
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void chgImg(int n)
    {
        // n must index sprite; Start replaces any Inspector-assigned renderer.
        spriteRenderer.sprite = sprite[n];
    }
}
