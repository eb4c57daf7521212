// Stand-in for this project of 2D Toolkit (tk2d): sprites, text meshes, clipped sprites, UI layouts and
// scroll areas keep the state the game sets (nothing is drawn).
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Only the state the game sets is kept and nothing is drawn; MeasureContentLength returns the
/// layout's item count rather than a measured extent, and CurrentSprite is a new definition holding
/// only the last SetSprite name.
/// </summary>
public class tk2dSpriteDefinition
{
	public string name;
}

public abstract class tk2dBaseSprite : MonoBehaviour
{
	private string _spriteName = "";
	public Color color { get; set; } = Color.white;
	public int SortingOrder { get; set; }
	public tk2dSpriteDefinition CurrentSprite { get { return new tk2dSpriteDefinition { name = _spriteName }; } }
	public void SetSprite(string name) { _spriteName = name; }
}

public class tk2dSprite : tk2dBaseSprite { }

public class tk2dSlicedSprite : tk2dBaseSprite { }

public class tk2dClippedSprite : tk2dBaseSprite
{
	public Rect ClipRect { get; set; } = new Rect(0, 0, 1, 1);
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text { get; set; } = "";
	public Color color { get; set; } = Color.white;
	public int SortingOrder { get; set; }
}

public class tk2dUILayoutItem
{
	public bool fixedSize;
	public tk2dUILayout layout;
	public GameObject gameObj;
	public static tk2dUILayoutItem FixedSizeLayoutItem() { return new tk2dUILayoutItem { fixedSize = true }; }
}

public class tk2dUILayout : MonoBehaviour
{
	public List<tk2dUILayoutItem> layoutItems = new List<tk2dUILayoutItem>();
	public int ItemCount { get { return layoutItems.Count; } }
}

public class tk2dUILayoutContainer : tk2dUILayout
{
	public void AddLayoutAtIndex(tk2dUILayout layout, tk2dUILayoutItem item, int index)
	{
		item.gameObj = layout.gameObject;
		item.layout = layout;
		layoutItems.Insert(index, item);
		layout.transform.parent = transform;
	}
}

public class tk2dUIScrollableArea : MonoBehaviour
{
	public tk2dUILayoutContainer ContentLayoutContainer;
	public float ContentLength { get; set; }
	public float MeasureContentLength() { return ContentLayoutContainer.ItemCount; }
}
