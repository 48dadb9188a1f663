// Stand-in for the Unity engine: Transform and RectTransform, the scene hierarchy and its geometry.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal List<Transform> Children = new List<Transform>();
		Vector3 localPos = Vector3.zero;
		Quaternion localRot = Quaternion.identity;
		Vector3 localScl = Vector3.one;

		internal Transform()
		{
		}

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value, true); }
		}

		public Transform root
		{
			get { return parentTransform == null ? this : parentTransform.root; }
		}

		public int childCount
		{
			get { return Children.Count; }
		}

		public Vector3 localPosition
		{
			get { return localPos; }
			set { localPos = value; }
		}

		public Quaternion localRotation
		{
			get { return localRot; }
			set { localRot = value; }
		}

		public Vector3 localScale
		{
			get { return localScl; }
			set { localScl = value; }
		}

		public Vector3 localEulerAngles
		{
			get { return localRot.eulerAngles; }
			set { localRot = Quaternion.Euler(value); }
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPos : parentTransform.TransformPoint(localPos); }
			set { localPos = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
			set { localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		/// <summary>
		/// lossyScale is internal in this stub, while Unity exposes it as a public read-only
		/// property.
		/// </summary>
		internal Vector3 lossyScale
		{
			get { return parentTransform == null ? localScl : Vector3.Scale(parentTransform.lossyScale, localScl); }
		}

		public Vector3 right
		{
			get { return rotation * Vector3.right; }
		}

		public Vector3 up
		{
			get { return rotation * Vector3.up; }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
		}

		public Vector3 TransformPoint(Vector3 point)
		{
			Vector3 p = localPos + localRot * Vector3.Scale(localScl, point);
			return parentTransform == null ? p : parentTransform.TransformPoint(p);
		}

		public Vector3 TransformVector(Vector3 vector)
		{
			Vector3 v = localRot * Vector3.Scale(localScl, vector);
			return parentTransform == null ? v : parentTransform.TransformVector(v);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 p = parentTransform == null ? point : parentTransform.InverseTransformPoint(point);
			Vector3 q = Quaternion.Inverse(localRot) * (p - localPos);
			return new Vector3(Div(q.x, localScl.x), Div(q.y, localScl.y), Div(q.z, localScl.z));
		}

		static float Div(float a, float b)
		{
			return b == 0f ? 0f : a / b;
		}

		public void Rotate(Vector3 eulers)
		{
			localRot = localRot * Quaternion.Euler(eulers);
		}

		public void LookAt(Transform target)
		{
			LookAt(target.position);
		}

		public void LookAt(Vector3 worldPosition)
		{
			rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up);
		}

		public void SetParent(Transform newParent)
		{
			SetParent(newParent, true);
		}

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			if (newParent == parentTransform)
			{
				return;
			}
			Vector3 worldPos = position;
			Quaternion worldRot = rotation;
			Vector3 worldScale = lossyScale;
			SetParentSilently(newParent);
			if (worldPositionStays)
			{
				position = worldPos;
				rotation = worldRot;
				Vector3 parentScale = newParent == null ? Vector3.one : newParent.lossyScale;
				localScl = new Vector3(Div(worldScale.x, parentScale.x), Div(worldScale.y, parentScale.y), Div(worldScale.z, parentScale.z));
			}
			if (newParent != null && !newParent.gameObject.isAsset && gameObject.isAsset)
			{
				foreach (Transform t in gameObject.AllTransforms())
				{
					t.gameObject.isAsset = false;
					EngineLoop.Register(t.gameObject);
				}
			}
			gameObject.RefreshActive();
		}

		internal void SetParentSilently(Transform newParent)
		{
			if (parentTransform != null)
			{
				parentTransform.Children.Remove(this);
			}
			parentTransform = newParent;
			if (newParent != null)
			{
				newParent.Children.Add(this);
			}
		}

		internal void CopyLocalFrom(Transform source)
		{
			localPos = source.localPos;
			localRot = source.localRot;
			localScl = source.localScl;
			if (this is RectTransform rt && source is RectTransform src)
			{
				rt.CopyRectFrom(src);
			}
		}

		internal RectTransform MakeRect()
		{
			if (this is RectTransform rect)
			{
				return rect;
			}
			rect = new RectTransform();
			rect.Attach(gameObject);
			rect.CopyLocalFrom(this);
			rect.parentTransform = parentTransform;
			if (parentTransform != null)
			{
				parentTransform.Children[parentTransform.Children.IndexOf(this)] = rect;
			}
			rect.Children = Children;
			foreach (Transform child in Children)
			{
				child.parentTransform = rect;
			}
			Children = new List<Transform>();
			parentTransform = null;
			gameObject.ReplaceTransform(rect);
			destroyed = true;
			return rect;
		}

		public Transform GetChild(int index)
		{
			return Children[index];
		}

		public Transform Find(string n)
		{
			Transform current = this;
			foreach (string part in n.Split('/'))
			{
				current = current.Children.FirstOrDefault(c => c.name == part);
				if (current == null)
				{
					return null;
				}
			}
			return current;
		}

		public Transform FindChild(string n)
		{
			return Find(n);
		}

		/// <summary>
		/// A root transform always reports index 0 here, whereas Unity gives its position among the
		/// scene's root objects.
		/// </summary>
		public int GetSiblingIndex()
		{
			return parentTransform == null ? 0 : parentTransform.Children.IndexOf(this);
		}

		public void SetSiblingIndex(int index)
		{
			// On a root object this stub does nothing, while Unity reorders it among the scene's
			// root objects.
			if (parentTransform == null)
			{
				return;
			}
			List<Transform> siblings = parentTransform.Children;
			siblings.Remove(this);
			siblings.Insert(Mathf.Clamp(index, 0, siblings.Count), this);
		}

		public void SetAsFirstSibling()
		{
			SetSiblingIndex(0);
		}

		public void SetAsLastSibling()
		{
			SetSiblingIndex(int.MaxValue);
		}

		public IEnumerator GetEnumerator()
		{
			return Children.ToList().GetEnumerator();
		}
	}

	public sealed class RectTransform : Transform
	{
		Vector2 minAnchor = new Vector2(0.5f, 0.5f);
		Vector2 maxAnchor = new Vector2(0.5f, 0.5f);
		Vector2 pivotPoint = new Vector2(0.5f, 0.5f);
		Vector2 delta = new Vector2(100f, 100f);

		internal void CopyRectFrom(RectTransform source)
		{
			minAnchor = source.minAnchor;
			maxAnchor = source.maxAnchor;
			pivotPoint = source.pivotPoint;
			delta = source.delta;
		}

		Rect ParentRect
		{
			get { return parent is RectTransform p ? p.rect : new Rect(0f, 0f, 0f, 0f); }
		}

		Vector2 AnchorReference
		{
			get
			{
				Rect pr = ParentRect;
				Vector2 anchor = new Vector2(Mathf.Lerp(minAnchor.x, maxAnchor.x, pivotPoint.x), Mathf.Lerp(minAnchor.y, maxAnchor.y, pivotPoint.y));
				return pr.min + Vector2.Scale(pr.size, anchor);
			}
		}

		public Vector2 anchorMin
		{
			get { return minAnchor; }
			set { minAnchor = value; }
		}

		public Vector2 anchorMax
		{
			get { return maxAnchor; }
			set { maxAnchor = value; }
		}

		public Vector2 pivot
		{
			get { return pivotPoint; }
			set { pivotPoint = value; }
		}

		public Vector2 sizeDelta
		{
			get { return delta; }
			set { delta = value; }
		}

		public Vector2 anchoredPosition
		{
			get { return (Vector2)localPosition - AnchorReference; }
			set
			{
				Vector2 p = AnchorReference + value;
				localPosition = new Vector3(p.x, p.y, localPosition.z);
			}
		}

		public Vector3 anchoredPosition3D
		{
			get
			{
				Vector2 a = anchoredPosition;
				return new Vector3(a.x, a.y, localPosition.z);
			}
			set
			{
				anchoredPosition = value;
				localPosition = new Vector3(localPosition.x, localPosition.y, value.z);
			}
		}

		public Rect rect
		{
			get
			{
				Rect pr = ParentRect;
				Vector2 size = Vector2.Scale(pr.size, maxAnchor - minAnchor) + delta;
				if (!(parent is RectTransform) && gameObject.GetComponent<Canvas>() != null)
				{
					size = new Vector2(Screen.width, Screen.height);
				}
				return new Rect(-Vector2.Scale(pivotPoint, size), size);
			}
		}

		public Vector2 offsetMin
		{
			get { return anchoredPosition - Vector2.Scale(delta, pivotPoint); }
			set
			{
				Vector2 offset = value - offsetMin;
				delta -= offset;
				anchoredPosition += Vector2.Scale(offset, Vector2.one - pivotPoint);
			}
		}

		public Vector2 offsetMax
		{
			get { return anchoredPosition + Vector2.Scale(delta, Vector2.one - pivotPoint); }
			set
			{
				Vector2 offset = value - offsetMax;
				delta += offset;
				anchoredPosition += Vector2.Scale(offset, pivotPoint);
			}
		}

		/// <summary>
		/// An array shorter than four elements throws IndexOutOfRangeException here, whereas Unity
		/// logs an error and leaves the array unchanged.
		/// </summary>
		public void GetWorldCorners(Vector3[] fourCornersArray)
		{
			Rect r = rect;
			fourCornersArray[0] = TransformPoint(new Vector3(r.xMin, r.yMin, 0f));
			fourCornersArray[1] = TransformPoint(new Vector3(r.xMin, r.yMax, 0f));
			fourCornersArray[2] = TransformPoint(new Vector3(r.xMax, r.yMax, 0f));
			fourCornersArray[3] = TransformPoint(new Vector3(r.xMax, r.yMin, 0f));
		}
	}
}
