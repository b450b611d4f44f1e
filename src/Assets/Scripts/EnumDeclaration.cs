/// <summary>
/// シーンIDの列挙型
/// </summary>
public enum Scene
{
    DALRIMEX_LOGO,
	PROJECT_LOGO,			// タイトル表示
	TITLE,				// タイトルへの選択肢
	MAIN,				// メインメニュー
	ENDING,				// エンディング
};
public enum TransitionState
{
	IDLE,
	IN,
};
public enum TransitionType
{
	NONE,
	RIGHT,
	LEFT,
	ZOOM_IN,
	FADE_IN,
	FADE_OUT,
};

public enum Reaction
{
	NONE,		// no reaction yet
	CLOSE,		// UIを閉じる
	YES,		// はい
	NO,			// いいえ
	OK,			// OK
}

public enum UIWindowState
{
	CLOSE,		// 閉じられている状態
	OPEN,		// 開かれている状態
	CLOSING,	// 閉じられている途中
	OPENING,	// 開かれている途中
}

public enum MenuState
{
	BRING_IN,			// メインメニューを表示中
	BOOT,				// メインメニューを引き出し中
	DISMISS,			// メインメニューを格納している途中
}

public enum ResponseType
{
	NONE,
	CLOSE,
	YES_OR_NO,
	OK,
}

public enum PanelColor
{
	YELLOW,
	RED,
	BLUE,
	GREEN,
	ORANGE,
	PURPLE,
}

public enum SEList
{
	NONE,
	BUTTON_SELECT,
	OPEN_WINDOW,
	CLOSE_WINDOW,
	OPEN_DOOR,
	CLOSET,
	DROP_KEY,
	OPEN_BOLT,
	BREAK_ICE,
	ADD_PHOTO_PARTS,
	CURTAIN,
	LIGHT_SWITCH,
	NUMBER_INPUT,
	LOCKED_DOOR,
	OPEN_DRAWER,
}

public enum BGMList
{
	NONE,
	TITLE,
	MAIN,
}


/// <summary>
/// 行改行方式
/// </summary>
public enum LINE_CHANGE_TYPE{
	NONE,
	ONE_CHAR,
	WORD,
}

public enum Gimmick_WoodedBox_State
{
    OPEN,           //開いてる箱
    CLOSE,          //閉じてる箱
}

//エンディング状態
public enum EndingState
{
    BEGAN,
    WHITE_FADE_OUT,    //溶けるフェード演出
    DOOR_OPEN,         //ドアが開く演出
    MAIN,              //メイン(終了待ち)
}

//暗いから明るいへの光景状態
public enum BrightnessState
{
    LIGHT_OFF_CURTAIN_OFF,
    LIGHT_OFF_CURTAIN_ON,          
    LIGHT_ON_CURTAIN_OFF,
    LIGHT_ON_CURTAIN_ON,               
}
