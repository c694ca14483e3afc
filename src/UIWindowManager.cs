/*
 * Singleton that owns one TextWindow and one ItemTextWindow, each instantiated from Resources the
 * first time it is needed and reused after that. The open methods load a window and open it with
 * ResponseType.NONE. isOpen counts a window as open in either OPENING or OPEN, and close asks each
 * loaded window to close.
 */
using UnityEngine;

public class UIWindowManager : SingletonMonoBehaviour< UIWindowManager > {

	ItemTextWindow mItemTextWindow = null;
    TextWindow mTextWindow = null;

    /* methods */
    public Item getItemWindowItem() {
        
        // Null until the item window has been loaded once.
        if ( !this.mItemTextWindow ) { return null; }

        return this.mItemTextWindow.getItemWindowItem();
    }
    public bool isOpen() {

        if ( this.isOpen_TextWindow() ) { return true; }
        if ( this.isOpen_ItemTextWindow() ) { return true; }

        return false;
    }

    public void openTextWindow( GameObject iResumeObject, string iText ) {

        // Only an exactly empty string is rejected here, and nothing is loaded for it.
        if ( iText == string.Empty ) { return; }

        this.loadTextWindow();
        
        this.mTextWindow.open( iResumeObject, 
                               ResponseType.NONE, 
                               new Vector3( 0, -230, -300 ), 
                               iText );

		SingletonMonoBehaviour< ViewerManager >.GetInstance().guide_SwipeDown.SetActive( true );
    }

    /// <summary>
    /// Closes the current sub view first if one is showing, then opens the item window with no move
    /// time and shows the swipe-down guide.
    /// </summary>
    public void openItemWindow( GameObject iResumeObject, Vector3 iMoveFrom, Item iItem ) {

        if ( iItem == null ) { return; }

		//寝たままで調べたら起き上がる workaround
		if( SingletonMonoBehaviour<ViewerManager>.GetInstance().getSubViewer().getCurrentView() != null) {

			SingletonMonoBehaviour<ViewerManager>.GetInstance().closeSubView();
		}

        this.loadItemTextWindow();

        this.mItemTextWindow.open( iResumeObject, 
                                   ResponseType.NONE, 
                                   iMoveFrom, 
                                   iItem );

		SingletonMonoBehaviour< ViewerManager >.GetInstance().guide_SwipeDown.SetActive( true );


    }
    /// <summary>
    /// Timed variant: passes the item's comment and the move time, and skips both the sub view
    /// check and the swipe-down guide.
    /// </summary>
    public void openItemWindow( GameObject iResumeObject, Vector3 iMoveFrom, Item iItem, float iTime ) {

        if ( iItem == null ) { return; }

        this.loadItemTextWindow();

        this.mItemTextWindow.open( iResumeObject, 
                                   ResponseType.NONE, 
                                   iMoveFrom, 
                                   iItem,
                                   iItem.getComment(),
                                   iTime );
    }
    
    /// <summary>
    /// Calls close on each loaded window; UIWindow.close returns at once for a window that is
    /// already CLOSE or CLOSING.
    /// </summary>
    public void close() {

        if ( this.mItemTextWindow != null ) { this.mItemTextWindow.close(); }
        if ( this.mTextWindow     != null ) { this.mTextWindow.close(); }
    }

    /// <summary>
    /// Returns at once when a window already exists, so repeated opens reuse one instance; the
    /// instance is left at the scene root, not parented under this manager.
    /// </summary>
    void loadItemTextWindow() {

        if ( this.mItemTextWindow ) { return ; }
        
        var loadAsset = Resources.Load< ItemTextWindow >( "UIs/ItemTextWindow" );
        this.mItemTextWindow = Instantiate( loadAsset ) as ItemTextWindow;
        loadAsset = null;
        Resources.UnloadAsset( loadAsset );
    }

    void loadTextWindow() {
        
        if ( this.mTextWindow ) { return; }
        
        var loadAsset = Resources.Load< TextWindow >( "UIs/TextWindow" );
        this.mTextWindow = Instantiate( loadAsset ) as TextWindow;
        loadAsset = null;
        Resources.UnloadAsset( loadAsset );
    }

    #region isOpen~
    /// <summary>
    /// OPENING counts as open, so a window still animating in is reported as open, while CLOSING
    /// does not count.
    /// </summary>
    bool isOpen_TextWindow() {

        if ( !this.mTextWindow ) { return false; }
        if ( this.mTextWindow.isState( UIWindowState.OPEN ) ) { return true; }
        if ( this.mTextWindow.isState( UIWindowState.OPENING ) ) { return true; }

        return false;
    }

    bool isOpen_ItemTextWindow() {

        if ( !this.mItemTextWindow ) { return false; }
        if ( this.mItemTextWindow.isState( UIWindowState.OPEN ) ) { return true; }
        if ( this.mItemTextWindow.isState( UIWindowState.OPENING ) ) { return true; }

        return false;
    }
    #endregion
}
