using UnityEngine;

/// <summary>
/// 矩形判定の基本クラス
/// </summary>
public class BR_RectArea : MonoBehaviour
{
    /// <summary>
    /// 判定矩形
    /// </summary>
    public Rect Area;
    //! Transform
    private Transform mTransform;

    #region レクトエリア_位置
    /// <summary>
    /// 判定矩形のY座標最小の取得
    /// </summary>
    /// <returns></returns>
    public float getArea_yMin()
    {
        return Area.yMin + mTransform.position.y;
    }

    /// <summary>
    /// 判定矩形のY座標最大の取得
    /// </summary>
    /// <returns></returns>
    public float getArea_yMax()
    {
        return Area.yMax + mTransform.position.y;
    }

    /// <summary>
    /// 判定矩形のX座標最小の取得
    /// </summary>
    /// <returns></returns>
    public float getArea_xMin()
    {
        return Area.xMin + mTransform.position.x;
    }

    /// <summary>
    /// 判定矩形のX座標最大の取得
    /// </summary>
    /// <returns></returns>
    public float getArea_xMax()
    {
        return Area.xMax + mTransform.position.x;
    }

    /// <summary>
    /// 判定矩形の幅取得
    /// </summary>
    /// <returns></returns>
    public float getArea_Width()
    {
        return Area.width;
    }

    /// <summary>
    /// 判定矩形の高さ取得
    /// </summary>
    /// <returns></returns>
    public float getArea_Height()
    {
        return Area.height;
    }
    #endregion

    void Awake()
    {
        mTransform = transform;
    }
}
