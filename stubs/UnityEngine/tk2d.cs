// Stand-in for this project of 2D Toolkit (tk2d): sprites, text meshes, clipped sprites, UI layouts and
// scroll areas keep the state the game sets (nothing is drawn).
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteDefinition
{
	public string name;
}

public abstract class tk2dBaseSprite : MonoBehaviour
{
	private Color _color = Color.white;
	private string _spriteName = "";
	private int _sortingOrder;
	public Color color { get { return _color; } set { _color = value; } }
	public int SortingOrder { get { return _sortingOrder; } set { _sortingOrder = value; } }
	public tk2dSpriteDefinition CurrentSprite { get { return new tk2dSpriteDefinition { name = _spriteName }; } }
	public void SetSprite(string name) { _spriteName = name; }
}

public class tk2dSprite : tk2dBaseSprite { }

public class tk2dSlicedSprite : tk2dBaseSprite { }

public class tk2dClippedSprite : tk2dBaseSprite
{
	private Rect _clipRect = new Rect(0, 0, 1, 1);
	public Rect ClipRect { get { return _clipRect; } set { _clipRect = value; } }
}

public class tk2dTextMesh : MonoBehaviour
{
	private string _text = "";
	private Color _color = Color.white;
	private int _sortingOrder;
	public string text { get { return _text; } set { _text = value; } }
	public Color color { get { return _color; } set { _color = value; } }
	public int SortingOrder { get { return _sortingOrder; } set { _sortingOrder = value; } }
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
	public Vector3 bMin = new Vector3(0, -1, 0), bMax = new Vector3(1, 0, 0);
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
	private float _contentLength;
	public float ContentLength { get { return _contentLength; } set { _contentLength = value; } }
	public float MeasureContentLength()
	{
		float length = 0;
		foreach (tk2dUILayoutItem item in ContentLayoutContainer.layoutItems)
			length += item.layout.bMax.y - item.layout.bMin.y;
		return length;
	}
}
