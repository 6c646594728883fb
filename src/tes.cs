/*
 * Scrolls a vertical ScrollRect toward a given child item, turning its anchored y and sibling
 * index into a normalized scroll position.
 */
using UnityEngine;
using UnityEngine.UI;

public class tes : MonoBehaviour {

	void Start () {
        scroll = GetComponent<ScrollRect>();
        scrollTransform = GetComponent<RectTransform>();
	}

    private ScrollRect scroll;
    private RectTransform scrollTransform;

    public void CenterToItem(RectTransform obj)
    {
        

        float yPos = scrollTransform.anchorMin.y - obj.anchoredPosition.y;
        yPos = yPos + ((float)obj.GetSiblingIndex() / scroll.content.transform.childCount);
        yPos /= 1000;
        // Clamp01 keeps the result between 0 and 1, the range verticalNormalizedPosition accepts.
        yPos = Mathf.Clamp01(1 - yPos);
        scroll.verticalNormalizedPosition = yPos;
        Debug.Log(yPos);
    }
}
