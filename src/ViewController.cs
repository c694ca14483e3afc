/*
 * Component on a view object: it forwards ID and neighbour queries to its View data, and fades the
 * view by setting the alpha of its child SpriteRenderers.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ViewController : MonoBehaviour {

    View mView = null;

    [Serializable]
    class SpriteRendererList : List< SpriteRenderer > { }
    
    SpriteRendererList mRendererChildren;

    public int getID() { return this.mView.getID(); }
    public string getStringID() { return this.mView.getStringID(); }
    public int getLeftViewID()  { return this.mView.getRightViewID(); }
    public int getRightViewID() { return this.mView.getLeftViewID(); }
    public bool isFlickPrev()   { return this.mView.FlickPrev; }
    public void setPrevViewID( int iID ) { this.mView.setPrevViewID( iID ); }
    public int getPrevViewID( ) { return this.mView.getPrevViewID( false ); }
    public int getPrevViewID( bool iReset ) { return this.mView.getPrevViewID( iReset ); }
    
    /// <summary>
    /// mView stays null until setView is called, and every getter dereferences it.
    /// </summary>
    public void setView( View iView ) { this.mView = iView; }
    public View getView() { return this.mView; }

    /// <summary>
    /// Rebuilds the renderer list on every call, so renderers added or removed since the last call
    /// are picked up; changeAlpha(0.5f) keeps each sprite's RGB and sets its alpha to 0.5.
    /// </summary>
    public void changeAlpha( float iAlpha ) {
        
        this.resetSpriteList();
        
        foreach ( var r in this.mRendererChildren ) {
            
            var c = r.color;
            c.a = iAlpha;

            r.color = c;
        }
    }

    public void resetSpriteList() {
        
        this.mRendererChildren.Clear();

        // GetComponentsInChildren includes this object's own renderers and by default skips
        // inactive children; renderers on layer 9 are then dropped, so changeAlpha never touches
        // them.
        var renderers = this.gameObject.GetComponentsInChildren< SpriteRenderer >();
        foreach ( var r in renderers ) {

            // View状のパーティクルをはじく
            if ( r.gameObject.layer == 9 ) { continue; }

            this.mRendererChildren.Add( r );
        }

    }

    /// <summary>
    /// Resets the scale to one and creates the renderer list; changeAlpha and resetSpriteList use
    /// that list, so they need Awake to have run.
    /// </summary>
    void Awake() {
        
        this.transform.localScale = new Vector3( 1, 1, 1 );
        this.mRendererChildren = new SpriteRendererList();
    }
}
