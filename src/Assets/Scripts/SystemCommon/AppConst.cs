/*
 * Holds shared constants: the app title, a hashtag, text and a time value for local notifications,
 * and a store link.
 */
using UnityEngine;

/// <summary>
/// 各プラットフォームで利用する定数クラス
/// </summary>
public class AppConst
{
    // LocalNotification上で表示するアプリのタイトルを指定
    public const string APP_TITLE = "Hidden Doors";
    // ハッシュタグの設定
    public const string HASH_TAG = "#hidden_doors";

    // ローカル通知で利用する定数
    public const int LOCAL_NOTIFICATION_TIME = 10;
    /// <summary>
    /// The notification message and the detail message are kept as separate strings.
    /// </summary>
    public const string LOCAL_NOTIFICATION_MSG = "Hidden Doors";
    public const string LOCAL_DETAIL_MSG = "Hidden Doors！";
    public const string STORE_URL = "https://play.google.com/store/apps/details?id=jp.co.dalrimex.hiddendoors";
}
