/*
 * Shows parking progress as the fill amount of an Image, which Unity keeps between 0 and 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class ParkInfo : MonoBehaviour
{

    public Image bar;

    // Use this for initialization
    void Start()
    {

    }

    public void SetBar(float t)
    {
        bar.fillAmount = t;
    }
}
