using UnityEngine;

/// このテキストで前の行と入れ替えるかのルール
public enum LINE_CHANGE_TYPE
{
	NONE,					// 行の切り替え保障されない（現在の行から折り返す）
	ONE_CHAR,				// 1文字ごと（「っ」とかが行頭にくる可能性あり）
	WORD,					// 単語ごと（英語を考慮。単語が一行に収まらない場合は単語分割される。）
}
