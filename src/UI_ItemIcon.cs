/*
 * Icon component that stores an Item through the inherited SetData and GetData.
 */
using UnityEngine;

public class UI_ItemIcon : ObjectInfomation {

    public void SetItem( Item iItem ) {

        this.SetData( iItem );
    }
    public Item GetItem() {

        return this.GetData<Item>();
    }
}
