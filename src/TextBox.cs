/*
 * Writes text into a TextMesh, wrapping it to the area width by rendering one character at a time
 * and reading the renderer bounds. Wrapping works per character or per word for each source line,
 * and space width is measured separately from the gap in "a a". Since measuring overwrites the
 * mesh text, the wrapped lines are appended to it after each line has been measured.
 */
using UnityEngine;

[RequireComponent(typeof(TextMesh))]
public class TextBox : BR_RectArea {
	private TextMesh mTextMesh;
	
	private float mSpaceWidth;
	
	public void draw( string iText ){
		draw(iText, true);
	}
	
	public void draw( string iText , LINE_CHANGE_TYPE iType ){
		draw(iText, iType, true );
	}
	
	public void draw( string iText , bool iIsResetSpaceSize ){
		draw(iText, LINE_CHANGE_TYPE.ONE_CHAR, iIsResetSpaceSize);
	}
	
	/// <summary>
	/// NONE writes the text unchanged and skips measuring.
	/// </summary>
	public void draw( string iText , LINE_CHANGE_TYPE iType , bool iIsResetSpaceSize )  {
		
		if( iType == LINE_CHANGE_TYPE.NONE ) {
			mTextMesh.text = iText;
			return;
		}
		
		// The space width is remeasured by default; passing false reuses the last value, which is
		// 0 if it was never measured.
		if( iIsResetSpaceSize ) {
			resetSpaceSize();
		}
		
		fitToWidth( iText, iType );
	}
	
	
	/**
	* 現在のテキストボックスのサイズに合わせてテキストを整形する
	* */
	private void fitToWidth( string iText, LINE_CHANGE_TYPE iType ) {
		if( !mTextMesh) {
			mTextMesh = GetComponent<TextMesh>();
		}
		
		// 改行を調整しない
		if( iType == LINE_CHANGE_TYPE.NONE ) {
			mTextMesh.text = iText;
			return;
		}
		
		mTextMesh.text = string.Empty;
		
		// Each source line is wrapped on its own, so existing line breaks are kept.
		string[] lines = iText.Split(new char[]{'\n'});
		
		// 一文字づつ検査して改行する
		if( iType == LINE_CHANGE_TYPE.ONE_CHAR ){						
			foreach( string line in lines ){
				// The += reads mTextMesh.text before the wrap call runs and overwrites it while
				// measuring, so earlier lines are not lost.
				mTextMesh.text += wrapLine_OneChar( line );
				// Each line gets a trailing newline, so the output ends with one.
				mTextMesh.text += "\n";
			}
		} 
		// 単語単位で改行する
		else if( iType == LINE_CHANGE_TYPE.WORD ){
			foreach( string line in lines ){
				mTextMesh.text += wrapLine_Worad( line );
				mTextMesh.text += "\n";
			}
		}
	}

	/**
	* 単語単位で折り返しする。
	* アルファベットの場合は単語の区切り文字であるスペース単位に折り返しをする
	*/
	private string wrapLine_Worad ( string iText ){
		char[] moji = iText.ToCharArray();
		
		float width = 0;
		string returnText = string.Empty;
		
		float thisWidth = getArea_Width();
		
		float wordWidth = 0;
		string wordText = string.Empty;
		
		for( int i = 0 ; i < moji.Length ; i ++ ){			
			char c = moji[ i ];
			
			// Measures c by rendering it alone, which overwrites the mesh text.
			mTextMesh.text = string.Empty + c;
			float charWidth = GetComponent<Renderer>().bounds.size.x;
			
			// 単語の区切りが見つかるか、もしくは最後の文字列に差し掛かった場合
			if( c == ' ' || i == moji.Length - 1){
				// 半角スペースの場合はスペース幅を加算する
				if( c != ' ' ) {
					wordText += c.ToString();
					
					wordWidth += charWidth;
				} else {
					charWidth = mSpaceWidth;
				}
				
				// 領域内に収まるか？
				if( width + wordWidth < thisWidth ) {
					// 幅と文字列を保存する
					width += wordWidth;
					returnText += wordText;
				}
				// 領域内に収まらない
				else {
					// 幅と文字列を保存する
					width = wordWidth;
					// On overflow the word's leading space becomes a line break, and the line
					// width restarts at the word's own width.
					returnText += wordText.Replace(" ", "\n");
				}
				
				wordText = string.Empty;
				wordWidth = 0;
			}
			
			wordText += c.ToString();
			wordWidth += charWidth;
		}
		
		return returnText;		
	}	
		
	private void resetSpaceSize() {
		if( !mTextMesh) {
			mTextMesh = GetComponent<TextMesh>();
		}
			
		string temp = mTextMesh.text;
		
		mTextMesh.text = "a";			
		float xMax    =    mTextMesh.GetComponent<Renderer>().bounds.max.x;
		float charaWidth =	 mTextMesh.GetComponent<Renderer>().bounds.size.x;
		
		mTextMesh.text = "a a";
		float xMaxSpace  = 	 mTextMesh.GetComponent<Renderer>().bounds.max.x;
		
		// Gap equals the right edge of "a a" minus the right edge of "a" minus the width of "a":
		// edges 2.5 and 1.0 with width 1.0 give 0.5.
		float width = xMaxSpace - xMax - charaWidth;
		
		// Restores the text that measuring replaced.
		mTextMesh.text = temp;
		
		mSpaceWidth = width;		
	}

	/**
	* 一文字づつ折り返しをする。
	* */
	private string wrapLine_OneChar( string iText ) {
		// 検査する文字列を一文字毎に分解
		char[] moji = iText.ToCharArray();
		float width = 0;
		string returnText = string.Empty;
		
		float thisWidth = getArea_Width();
		
		for( int i =  0 ; i < moji.Length ; i ++ ){
			char c = moji[ i ];
			
			mTextMesh.text = string.Empty + c;
			// Spaces use mSpaceWidth from resetSpaceSize rather than their own bounds.
			float charWidth = c == ' ' ? mSpaceWidth : GetComponent<Renderer>().bounds.size.x;
			
			// 現在の幅と文字幅を足してもテキストの枠に収まっているか?
			if( width + charWidth < thisWidth ) {
				width += charWidth;
				
				returnText += c;
			}
			// 枠に収まっていない
			else {
				// 幅をリセットして改行する
				width = charWidth;
				returnText = returnText + "\n" + c;
			}
		}

		return returnText;
	}
	
	
	private void Awake() {
		mTextMesh = GetComponent<TextMesh>();
	}
	
}
