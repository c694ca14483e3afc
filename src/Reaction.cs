using System;

/// <summary>
/// 答え
/// </summary>
[Serializable]
public enum Reaction
{
	CLOSE,
	YES,
	NO,
	OK,
	NONE
};
