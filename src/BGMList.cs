/*
 * Names the background music tracks; Viewer plays MAIN1 whenever it builds a new view.
 */
using UnityEngine;

public enum BGMList
{
	NONE,
	TITLE,
    MAIN1,
    ENDING,
    MAIN3,
    OPENING1,
    OPENING2,
    MAIN2,
    CREDIT,
}
