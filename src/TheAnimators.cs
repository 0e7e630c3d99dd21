using UnityEngine;

/// <summary>
/// Enumeration of the supported animation types.
/// </summary>
/// <remarks>
/// The int values follow declaration order, so inserting members shifts every value after them.
/// </remarks>
public enum animType : int
{
	GLOBALDESTROY,
	NOMOREMOVES,
	ARROWH,
	ARROWV,
	ARROWVH,
	ARROWTX,
	STAR,
	RAINBOW,
	BOMB,
	ARROWTRBL,
	ARROWTLBR,
	ROCKHIT,
	LOCKHIT,
	ICEHIT,
	SHADEHIT,
	CONVERTSPEC,
	TREASURECOLLECTED
};

/// <summary>
/// The int values follow declaration order, so reordering changes the stored numbers.
/// </summary>
public enum soundButtonType : int {
	FX_ON,
	FX_OFF,
	MUSIC_ON,
	MUSIC_OFF
};
