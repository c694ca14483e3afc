/*
 * Serializable view record: its IDs and name, the string IDs of its neighbours (resolved to
 * numeric IDs through the Views singleton), and a one-slot memory of a previous view ID.
 */
using UnityEngine;

[System.Serializable]
public class View : IIdentifiable< int > {

    public int ID;

    public string StringID;

    public string Name;

    public string RightViewStringID;
    public string LeftViewStringID;
    
    public bool FlickPrev;

    int mPrevViewID = 0;

    public int getID() { return this.ID; }
    public string getStringID() { return this.StringID; }
	public string getName() { return this.Name; }
    public bool isFlickPrev(){ return this.FlickPrev; }
    /// <summary>
    /// Returns 0 when RightViewStringID matches no view, so callers get 0 for a missing neighbour;
    /// getLeftViewID does the same.
    /// </summary>
    public int getRightViewID() {

        var view = SingletonMonoBehaviour< Views >.GetInstance().GetView( this.RightViewStringID );
        if ( view != null ) { return view.getID(); }

        return 0;


    }
    public int getLeftViewID() {

        var view = SingletonMonoBehaviour< Views >.GetInstance().GetView( this.LeftViewStringID );
        if ( view != null ) { return view.getID(); }

        return 0;
    }

    public int getPrevViewID()      { return this.mPrevViewID; }
    public int getPrevViewID( bool iReset ) {

        // fromで値を保持
        var id  = this.getPrevViewID();

        // 探索して、ViewにIDを保持した時にFrom消去する
        if ( iReset ) { this.mPrevViewID = 0; }

        return id;
    }
    
    /// <summary>
    /// Keeps the first non-zero ID: after setPrevViewID(5) and then (7), the value stays 5 until
    /// getPrevViewID(true) clears it to 0, after which 7 would be kept.
    /// </summary>
    public void setPrevViewID( int iID ) {

        // 最初の値を保持したい
        if ( this.mPrevViewID != 0 ) { return; }        
        this.mPrevViewID = iID;
    }

    public T_TYPE GetResource<T_TYPE>() where T_TYPE : UnityEngine.Object { return Views.GetResource< T_TYPE >( this.StringID ); }
}
