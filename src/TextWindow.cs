/*
 * Text dialog built on UIWindow: each open overload draws the string into textBox and runs the
 * base window opening, so the TextBox renders the text. The four-argument overload also turns on
 * the swipe-down guide and plays the text window sound; the timed overloads do neither. The
 * five-argument form forwards its single position as both the start and the end of the move.
 */
using UnityEngine;
using System.Collections;

public class TextWindow : UIWindow {

    public TextBox textBox;

    public TextMesh text;

    /// <summary>
    /// Opens at once: zero time, with the same start and end position.
    /// </summary>
    public void open( GameObject iResumeObject, ResponseType iReactionType, Vector3 iPosition, string iText ) {

        // Calls UIWindow's six-argument open directly, which sets up the buttons, stores the
        // resume object and enters OPENING; here the text is passed through, unlike in the
        // six-argument overload below.
        base.open( iResumeObject, iReactionType, iPosition, iPosition, 0,  iText );

        textBox.draw( iText, LINE_CHANGE_TYPE.ONE_CHAR );

        SingletonMonoBehaviour< ViewerManager >.GetInstance().guide_SwipeDown.SetActive( true );

        SingletonMonoBehaviour< SoundManager >.GetInstance().PlaySE( SEList.SE_text_window_B );
    }

    public void open( GameObject iResumeObject, ResponseType iReactionType, Vector3 iPosition, float iTime, string iText ) {

        this.open( iResumeObject, iReactionType, iPosition, iPosition, iTime, iText );
    }

    /// <summary>
    /// Hides the inherited six-argument open instead of overriding it, so when UIWindow's own
    /// overloads call this.open they still reach the base version, not this one.
    /// </summary>
    public void open( GameObject iResumeObject, ResponseType iReactionType, Vector3 iFrom, Vector3 iTo, float iTime, string iText ) {

        // The text is drawn before the base open activates the window, and the base gets an empty
        // string, so only textBox carries the text.
        textBox.draw( iText, LINE_CHANGE_TYPE.ONE_CHAR );

        base.open( iResumeObject, iReactionType, iFrom, iTo, iTime, string.Empty );
    }

    [ContextMenu ("Test")]
    public void testDraw( string aText ) {

        text.text = aText;

        textBox.draw( text.text, LINE_CHANGE_TYPE.ONE_CHAR );
    }

    IEnumerator loadAsset( string aText ) {

        Debug.Log( "loadAsset" );

        string fileName = "TestText";

        using( var www = new WWW( SingletonMonoBehaviour< DLManager >.GetInstance().getFilePath( fileName ) ) ) {

            yield return www;

            if ( string.IsNullOrEmpty( www.error ) ) {

                var assetBundle = www.assetBundle;
                GameObject textObject = Instantiate( assetBundle.Load( fileName, typeof( GameObject ) ) ) as GameObject;

                text = textObject.GetComponent< TextMesh >();
                text.text = aText;

                textBox.draw( text.text, LINE_CHANGE_TYPE.ONE_CHAR );

                assetBundle.Unload( false );
            }
        
            www.Dispose();
        }
    }
    
}
