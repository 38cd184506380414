using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades its Image in or out over showTime.
/// </summary>
public class UITween : MonoBehaviour
{
    public float showTime = 1;
    private float alpha;
    private float targetAlpha;

    public void Show()
    {
        alpha = 0;
        targetAlpha = 1;
    }

    public void Hide()
    {
        alpha = 1;
        targetAlpha = 0;
    }

    void Update()
    {
        if (alpha == targetAlpha)
        {
            return;
        }
        alpha = Mathf.MoveTowards(alpha, targetAlpha, Time.deltaTime / showTime);
        Image image = GetComponent<Image>();
        image.color = new Color(image.color.r, image.color.g, image.color.b, alpha);
    }
}
