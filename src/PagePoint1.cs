/*
 * Builds page indicator dots for a PageSelect. Creat makes one Image per page, and FreashPosition
 * lays them out in steps of xDistance and yDistance. Every frame Update gives the dot for the
 * current page the choosePoint sprite and all other dots noChoosePoint.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class PagePoint1 : MonoBehaviour
{

    public Sprite choosePoint;
    public Sprite noChoosePoint;
    public List<Image> points = new List<Image>();
    public float xDistance = 10;
    public float yDistance;
    public Vector2 positionOffset;

    public PageSelect selector;
    public bool freashPositionInRuntime;

    void Start()
    {
        points.Clear();
        // Until Creat runs, points is empty and FreashPoint does nothing.
        Invoke("Creat", 0.1f);

    }

    public void Creat()
    {
        for (int i = 0; i < points.Count; i++)
        {
            if (points[i] != null)
            {
                Destroy(points[i].gameObject);
            }
        }



        for (int i = 0; i < selector.maxPage; i++)
        {
            GameObject go = new GameObject();
            // sizeDelta starts at zero; SetNativeSize in FreashPoint later sizes each dot from its
            // sprite.
            go.AddComponent<Image>().rectTransform.sizeDelta = Vector2.zero;
            go.name = "point" + i;
            go.transform.SetParent(this.transform);
            go.transform.localScale = Vector3.one;
            points.Add(go.GetComponent<Image>());

        }
        FreashPosition();
    }

    void FreashPosition()
    {
        for (int i = 0; i < points.Count; i++)
        {

            // Dot i sits at i times the step plus positionOffset; with xDistance 10 and no offset,
            // dot 2 is at x = 20.
            points[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(i * xDistance, i * yDistance) + positionOffset;
        }
    }



    void FreashPoint()
    {
        // selector.nowPage must stay below the number of dots, or the indexing below goes out of
        // range.
        if (points.Count != 0)
        {

            for (int i = 0; i < points.Count; i++)
            {
                points[i].sprite = noChoosePoint;
                points[i].SetNativeSize();
            }
            points[selector.nowPage].sprite = choosePoint;
            points[selector.nowPage].SetNativeSize();

        }
    }

    void Update()
    {
        if (freashPositionInRuntime)
            FreashPosition();
        FreashPoint();
    }
}
