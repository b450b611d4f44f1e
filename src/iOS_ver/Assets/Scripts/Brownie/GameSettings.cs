using UnityEngine;

/// <summary>
/// ゲームで共通の設定を行うクラス
/// シーン班に１つそんざいするクラス.
/// </summary>
public class GameSettings : SingletonMonoBehaviour<GameSettings>
{
    /// <summary>
    /// イニシャライズ
    /// </summary>
    protected override void Initialize()
    {
        // シーンが切り替わっても、このクラスインスタンスは破棄されないように
        DontDestroyOnLoad(gameObject);


        // si wrapper を起動開始
        AnalyticsWrapper.init();
    }

    /// <summary>
    /// アプリケーションが終了する直前
    /// </summary>
    void OnApplicationQuit()
    {
        // si wrapper を終了させる
        AnalyticsWrapper.stop();
    }
}
