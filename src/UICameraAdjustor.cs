/*
 * Sets the reference resolution of each listed CanvasScaler from the screen's height-to-width
 * ratio when the component wakes, with height fixed at 1360 and width shrinking as the ratio
 * grows.
 */
using UnityEngine;
using System.Collections.Generic;

public class UICameraAdjustor : MonoBehaviour
{
    public List<UnityEngine.UI.CanvasScaler> UICanvas;
    private float diagonalInches;// 英寸
    private float width;//分辨率宽
    private float height;//分辨率高

    private float hypotenuse;//勾股定理求出的对角线长
    private float dpi;//每英寸像素点数
    private float screenScale; // 屏幕缩放比例

    private void screenInch()
    {
    }
    // Use this for initialization
    void Awake()
    {
        #region 3:2
       width = Screen.width;
        height = Screen.height;

        #endregion
        #region 4:3
        float ratio = height *1.0f/ width;
        // A ratio of 1.333 gives 1360, 1.777 gives 1360 − 160 = 1200, and a landscape 0.5625 gives
        // about 1638.
        float newWidth = 1360 - (ratio - 1.333f) / 0.444f*160;

        for (int i = 0; i < UICanvas.Count; i++)
        {
            UICanvas[i].referenceResolution = new UnityEngine.Vector2(newWidth, 1360);
        }
        #endregion  
    }
}
