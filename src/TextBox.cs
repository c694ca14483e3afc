/*
 * Lays text out within getArea_Width, either breaking at any character or moving whole
 * space-separated words to the next line. Widths are measured by putting one character at a time
 * into the TextMesh and reading its renderer bounds. The mesh text is therefore scratch space
 * during wrapping, and the result is built up afterwards.
 */
using UnityEngine;
[RequireComponent(typeof(TextMesh))]
public class TextBox : BR_RectArea {
	private	TextMesh	mTextMesh;
	/// <summary>
	/// Used in place of the measured bounds whenever the character is a space.
	/// </summary>
	private	float		mSpaceWidth;
//--------------------------
// Public
//--------------------------
	public void draw(string iText) {
		draw(iText, true);
	}
	public void draw(string iText, LINE_CHANGE_TYPE iType) {
		draw(iText, iType, true);
	}
	public void draw(string iText, bool iIsResetSpaceSize){
		draw(iText, LINE_CHANGE_TYPE.ONE_CHAR, iIsResetSpaceSize);
	}
	/// <summary>
	/// NONE skips wrapping entirely; otherwise the space width is measured again unless the caller
	/// asks to keep the stored one.
	/// </summary>
	public void draw(string iText, LINE_CHANGE_TYPE iType, bool iIsResetSpaceSize) {
		// フラグを0にした場合
		if(iType == LINE_CHANGE_TYPE.NONE) {
			mTextMesh.text = iText;
			return;
		}
		if(iIsResetSpaceSize) {
			resetSpaceSize();
		}
		fitToWidth(iText, iType);
	}

//--------------------------
// Private
//--------------------------
	private void fitToWidth(string iText, LINE_CHANGE_TYPE iType) {
		if(!mTextMesh) {
			mTextMesh = GetComponent<TextMesh>();	
		}
		// フラグを0にした場合
		if(iType == LINE_CHANGE_TYPE.NONE) {
			mTextMesh.text = iText;
			return;
		}
		mTextMesh.text = string.Empty;
		string[] textSplit = iText.Split('\n');
		if(iType == LINE_CHANGE_TYPE.ONE_CHAR) {
			foreach(string str in textSplit) {
				// The += reads the text built so far before the wrap call overwrites the mesh with
				// single measuring characters, so earlier lines survive. Every line, the last
				// included, ends with a newline.
				mTextMesh.text += wrapLine_OneChar(str);
				mTextMesh.text += "\n";
			}
		}
		// 単語単位
		else if(iType == LINE_CHANGE_TYPE.WORD) {
			foreach(string str in textSplit) {
				mTextMesh.text += wrapLine_Word(str);
				mTextMesh.text += "\n";
			}
		}
	}
	/// <summary>
	/// 単語単位でチェックして、単語を足すと右枠より長くなる場合は
	/// 単語の前のスペースを改行に置き換えて単語ごと次の行へ繰り上げる
	/// </summary>
	private string wrapLine_Word(string iText) {
		// Each chunk is a word plus its leading space, committed at the next space or at the last
		// character. Example with letters 2 wide, a space 1 wide and area 6: "ab cd" commits "ab"
		// at width 4, then " cd" would make 9, so its space becomes a newline and the width
		// restarts at 5.
		char[] chars	= iText.ToCharArray();
		float	curWidth	= 0.0f;
		string	retText	= string.Empty;
		float areaWidth	= getArea_Width();
		// 次の改行チェック変数
		float nextCheckWidth	= 0.0f;
		// 次改行用変数
		string nextString	= string.Empty;
		
		// 1文字ずつチェック
		for(int i = 0; i < chars.Length; i++) {
			char character		= chars[i];
			mTextMesh.text 	= string.Empty + character;
			float charSize 	= renderer.bounds.size.x;
			// スペースの場合と、最後の文字の場合はチェック
			if(character == ' ' || i == chars.Length-1) {
				if(character != ' ') {
					nextString += character.ToString();
					nextCheckWidth += charSize; 
				} else {
					charSize = mSpaceWidth;
				}
				// 文字列を足して指定の横幅以下だった場合
				if(curWidth + nextCheckWidth < areaWidth) {
					curWidth		+= nextCheckWidth;
					retText			+= nextString;
				}
				// 指定の横幅よりも長かった場合
				else {
					curWidth		= nextCheckWidth;
					// スペースを改行に置き換え
					retText			+= nextString.Replace(" ", "\n");
				}
				// 次必要な変数リセット
				nextString		= string.Empty;
				nextCheckWidth	= 0.0f;
			}
			// 次改行チェック用変数へ保存
			nextString		+= character.ToString();
			nextCheckWidth	+= charSize; 
		}
		
		return retText;
	}
	/// <summary>
	/// スペース幅を計算する
	/// テキストメッシュのプロパティでスペース幅をサイズとして渡せるのですが、
	/// 反応が鈍く（ページを切り替えないと反映されない等）その対処、
	/// そこで、文字列整形を行う際にスペースの幅を取得してニコイチを使わず計算して保存しておくと
	/// 反応よく動いてくれます。
	/// </summary>
	private void resetSpaceSize() {
		// チェック終了後に戻す用に保存
		if(!mTextMesh) {
			mTextMesh = GetComponent<TextMesh>();	
		}
		string tmpString	= mTextMesh.text;
		mTextMesh.text		= "a";
		float lengthA		= GetComponent<TextMesh>().renderer.bounds.max.x;	// aの長さを記録
		float noSpaceSizeX	= GetComponent<TextMesh>().renderer.bounds.size.x;	// 文字1文字分の長さを記録

		mTextMesh.text		= "a a";
		// aの長さを引いて文字幅な事をへるのと、スペースの横幅が１でないとズレるのでその補正も行う
		float allSizeX		= GetComponent<TextMesh>().renderer.bounds.max.x;	// 文字幅が現時点での値になる
		// The right edge of "a a" minus the right edge of "a" leaves the space plus the second a,
		// and taking off the width of one a leaves the space. Example: "a" spans 0 to 2 and "a a"
		// ends at 5, so the space is 5 - 2 - 2 = 1.
		float spaceWidth 	= allSizeX - lengthA - noSpaceSizeX;				// スペースの長さを計算
		
		mTextMesh.text = tmpString;
		mSpaceWidth = spaceWidth;
	}
	/// <summary>
	/// 1文字ずずつチェックして指定した横幅に達した場合に改行する
	/// </summary>
	private string wrapLine_OneChar(string iText) {
		char[] chars	= iText.ToCharArray();
		float	curWidth	= 0.0f;
		string	retText	= string.Empty;
		float areaWidth	= getArea_Width();
		
		// 1文字ずつチェック
		for(int i = 0; i < chars.Length; i++) {
			char character		= chars[i];
			mTextMesh.text 	= string.Empty + character;
			float charSize 	= character == ' ' ? mSpaceWidth : renderer.bounds.size.x;
			
			// 文字を足して指定の横幅以下だった場合
			if(curWidth + charSize < areaWidth) {
				curWidth	+= charSize;
				retText		+= character;
			} 
			// 指定の横幅よりも長かった場合
			else {
				// Example with area 5 and letters 2 wide: for "abc", a and b fit (width 4), c
				// would make 6, so c starts a new line and the width resets to 2. The two listed
				// punctuation marks stay on the current line and the break goes after them, so the
				// new line starts empty.
				// 句読点は文字の縦に付く
				if(character.ToString() == "。" || character.ToString() == "、") {
					curWidth	= 0.0f;
					retText	= retText + character + "\n";
				} else {
					curWidth	= charSize;
					retText	= retText + "\n" + character;
				}
			}
		}
		return retText;
	}

//--------------------------
// LifeCycle Method
//--------------------------
	void Awake() {
		mTextMesh = GetComponent<TextMesh>();
	}
}
