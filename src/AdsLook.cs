/*
 * Draws a green debug overlay on screen with device metrics and ad diagnostic strings read from
 * the AdsManager on the same object. Start sets the font size from the screen width and builds the
 * label style. OnGUI draws while playing, and in the editor only when m_IsShowEditor is set.
 * drawStats builds the text, counts its lines to size a background box, then draws the label over
 * it.
 */
using System;
using UnityEngine;
using System.Text;
using System.Linq;

//スクリプトがアタッチされた時に
//インスペクタのスタートを押さなくても実行される
//エディタ上でプレビューする時に呼ばれる
[ExecuteInEditMode]
public class AdsLook	: MonoBehaviour
{
	private GUIStyle	guiLabelStyle;

	//情報表示するかどうか
	public bool			m_IsShow = true;

	//Editor上でも表示するかどうか
	public bool			m_IsShowEditor;

	//端末情報表示かどうか
	public bool			m_IsDeviceInfo;

	//端末の言語判定
	private string		strDeviceLanguage;

	//アイコン用画像と文字の情報表示かどうか
	public bool			m_IsAdIcon;

	//ピクセル(px)で固定するとデバイスの解像度によっては文字がでかくなりすぎたりする
	//なのでフォントサイズは画面横幅の0.037(3.7%)で固定することにした
	private float 		fPxFontSize = 0.037f;

	/// <summary>
	/// The font size is 3.7% of the screen width, so a screen 1080 px wide gives 39.96, which
	/// becomes 39 when cast for the style.
	/// </summary>
	private float		fFontSize;

	/// <summary>
	/// This is taken from the same GameObject, and drawStats reads it whenever either section is
	/// enabled.
	/// </summary>
	private AdsManager	gcAds;

	//初期化
	private void Start()
	{
		//フォントサイズの割合取得
		fFontSize = fPxFontSize * Screen.width;

		// This skips the GUILayout pass; drawStats uses only GUI calls with fixed Rects.
		useGUILayout	= false;

		//ラベルのスタイル変更
		guiLabelStyle = new GUIStyle();
		
		//文字色
		guiLabelStyle.normal.textColor	= Color.green;
		
		//文字の大きさ
		guiLabelStyle.fontSize = (int)fFontSize;
		
		//同じオブジェクトからAdsManagerを取得
		gcAds = transform.gameObject.GetComponent<AdsManager>();
	}

	//情報表示
	private void OnGUI()
	{
		if (m_IsShow)
		{
			//IsPlayingがtrue(ゲーム開始状態)だったら表示する
			if (Application.isPlaying)
			{
				drawStats();
			}
			//IsPlayingがfalse(ゲーム開始状態じゃない)だったら
			//エディタ上でプレビューの場合表示することにする
			else if( m_IsShowEditor )
			{
				drawStats();
			}
		}
	}

	/// <summary>
	/// With font size 39 and only the device section shown (9 lines), the box is 39 × 10.8 + 5 =
	/// 426.2, which is cast to 426 px high.
	/// </summary>
	private void drawStats()
	{
		//文字列を連結する用更新処理軽い
		StringBuilder tstrCreateText = new StringBuilder();

		//端末情報
		if (m_IsDeviceInfo)
		{
			// This adds an empty line that separates the sections.
			tstrCreateText.Append(string.Empty).AppendLine();
			tstrCreateText.Append("■■■■■■端末情報■■■■■■").AppendLine();
			if (Application.systemLanguage == SystemLanguage.Japanese)
			{
				strDeviceLanguage = "日本";
			}
			else
			{
				strDeviceLanguage = "海外";
			}
			tstrCreateText.Append("端末言語 : " + strDeviceLanguage).AppendLine();
			tstrCreateText.Append("Screen Width : ").Append(Screen.width).AppendLine();
			tstrCreateText.Append("Screen Height : ").Append(Screen.height).AppendLine();
			tstrCreateText.Append("Width DIP : ").Append(gcAds.fWDIP).AppendLine();
			tstrCreateText.Append("Height DIP : ").Append(gcAds.fHDIP).AppendLine();
			tstrCreateText.Append("Width Density : ").Append(gcAds.iWDensity).AppendLine();
			tstrCreateText.Append("Height Density : ").Append(gcAds.iHDensity).AppendLine();
		}

		//アイコン情報
		if (m_IsAdIcon)
		{
			tstrCreateText.Append(string.Empty).AppendLine();
			tstrCreateText.Append("■■■■■■アイコン情報■■■■■■").AppendLine();
			tstrCreateText.Append("エラー番号 : ").Append(gcAds.strImErrorNo).AppendLine();
			tstrCreateText.Append("オブジェクト名 : ").Append(gcAds.strImErrorObject).AppendLine();
			tstrCreateText.Append("アイコンテスト文字 : ").AppendLine();
			// This text is built up by the debug markers in AdsIntersManager.
			tstrCreateText.Append(gcAds.strImIconTest).AppendLine();
		}

		//改行の数を数えて表示行数を出す
		// Each AppendLine adds one '\n', so this equals the number of lines drawn. A trailing
		// partial line would not be counted.
		int iPrintLineCount = tstrCreateText.ToString().Count(c => c.Equals('\n'));

		//背景黒枠
		UnityEngine.GUI.Box(
			new Rect(5, 5, 
			     Screen.width - 10, 
			     (int)(guiLabelStyle.fontSize * (iPrintLineCount*1.2f) + 5 )), 
			string.Empty);

		//文字入力とラベルの大きさを同じにして、ラベル上に文字枠が出るのを防げた
		UnityEngine.GUI.Label( 
			new Rect(10, 5, 
			     Screen.width, 
			     Screen.height) 
			, tstrCreateText.ToString(), guiLabelStyle);
	}
}
