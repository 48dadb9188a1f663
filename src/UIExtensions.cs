using System;
using System.Linq;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;

public static class UIExtensions
{
	// Moves the content so the given item sits at the center of its scroll view
	public static void CenterOnItem(this ScrollRect scrollRect, RectTransform target)
	{
		Transform trans = scrollRect.transform;
		RectTransform content = scrollRect.content;

		//for some reason when these lines are ran once, content would not fully snap to center so we have them run several times
		for (int i = 0; i < 3; ++i)
		{
			// Determine the target position in the viewport space.
			Vector3 targetPosition = trans.InverseTransformPoint(target.position);
			
			// Determine the viewport position in its own space.
			Vector3 centerPosition = trans.InverseTransformPoint(trans.TransformPoint(Vector2.zero));

			// The delta is the target position minus the viewport center position
			Vector3 deltaPosition = centerPosition - targetPosition;

			//The viewport will not be moving along the z axis
			deltaPosition.z = 0;

			//Get the world position where content should move to
			Vector3 posWorld = content.position + trans.TransformVector(deltaPosition);
					
			//Move the content
			content.position = posWorld;
		}
	}

	/// <summary>
	/// Toggling enabled and marking the RectTransform dirty before forcing a canvas update makes
	/// the layout apply its sizes in this same frame rather than the next.
	/// </summary>
	public static void Refresh(this LayoutGroup layoutGroup)
	{
		layoutGroup.enabled = false;
		layoutGroup.enabled = true;
		LayoutRebuilder.MarkLayoutForRebuild(layoutGroup.GetComponent<RectTransform>());
		Canvas.ForceUpdateCanvases();
	}

	/// <summary>
	/// Only the alpha channel changes; RGB is read back from the current color and kept.
	/// </summary>
	public static void SetAlpha(this Image image, float alpha)
	{
		var color = image.color;
		color.a = alpha;
		image.color = color;
	}
	
	public static void SetAlpha(this Text text, float alpha)
	{
		var color = text.color;
		color.a = alpha;
		text.color = color;
	}

	public static void FixNavigation(this Button button)
	{
		// prevent the remembered button from automatically being selected when the menu refocuses
		var nav = button.navigation;
		nav.mode = Navigation.Mode.None;
		button.navigation = nav;
	}

	/// <summary>
	/// Removing first means a call made repeatedly with the same delegate still leaves one
	/// registration, so the handler fires once per event.
	/// </summary>
	public static void AddListenerOnce(this UnityEvent e, UnityAction call)
	{
		e.RemoveListener(call);
		e.AddListener(call);
	}

	/// <summary>
	/// Result is relative to the canvas centre, scaled by sizeDelta. Example: viewport (0.75, 0.5)
	/// on an 800x600 canvas gives (200, 0). With no camera given, Camera.main is used.
	/// </summary>
	public static Vector2 WorldToCanvas(this Canvas canvas, Vector3 world_position, Camera camera = null) {
		if (camera == null) camera = Camera.main;
		Vector3 viewport_position = camera.WorldToViewportPoint(world_position);
		RectTransform canvas_rect = canvas.GetComponent<RectTransform>();
		return new Vector2((viewport_position.x * canvas_rect.sizeDelta.x) - (canvas_rect.sizeDelta.x * 0.5f),
				viewport_position.y * canvas_rect.sizeDelta.y - (canvas_rect.sizeDelta.y * 0.5f));
	}

	/// <summary>
	/// Hooks only buttons present when called; buttons created later are not covered.
	/// AddListenerOnce keeps repeat calls from stacking handlers.
	/// </summary>
	public static void ListenForAnyButtonClick(UnityAction call)
	{
		var buttons = GameObject.FindObjectsOfType<Button>();
		Array.ForEach(buttons, b => AddListenerOnce(b.onClick, call));
	}

	/// <summary>
	/// Corners 0 and 2 are bottom-left and top-right, so width and height come out positive.
	/// Overlay canvases go through WorldToScreenPoint with no camera; camera and world-space
	/// canvases use the canvas camera.
	/// </summary>
	public static Rect GetScreenRect(this RectTransform rectTransform, Canvas canvas, Canvas otherCanvas = null)
	{
		Vector3[] corners = new Vector3[4];
		Vector3[] screenCorners = new Vector3[2];
		rectTransform.GetWorldCorners(corners);
		if (canvas.renderMode == RenderMode.ScreenSpaceCamera || canvas.renderMode == RenderMode.WorldSpace)
		{
			if (otherCanvas == null)
			{
				otherCanvas = canvas;
			}
			screenCorners[0] = otherCanvas.WorldToCanvas(corners[0], canvas.worldCamera);
			screenCorners[1] = otherCanvas.WorldToCanvas(corners[2], canvas.worldCamera);
		}
		else
		{
			screenCorners[0] = RectTransformUtility.WorldToScreenPoint(null, corners[0]);
			screenCorners[1] = RectTransformUtility.WorldToScreenPoint(null, corners[2]);
		}

		return new Rect(screenCorners[0], screenCorners[1] - screenCorners[0]);
	}

	/// <summary>
	/// The second Rect argument is a size, taken as the distance between the transformed min and
	/// max corners.
	/// </summary>
	public static Rect GetWorldRect(this RectTransform rectTransform)
	{
		Vector3 worldMin = rectTransform.TransformPoint(rectTransform.rect.min);
		Vector3 worldMax = rectTransform.TransformPoint(rectTransform.rect.max);
		return new Rect(worldMin, worldMax - worldMin);
	}

	public static Vector3 GetWorldCenter(this RectTransform rectTransform)
	{
		return rectTransform.GetWorldRect().center;
	}

	/// <summary>
	/// Without jumpToZero the scroll position is captured before ReloadData and restored after, so
	/// the view stays where the user left it.
	/// </summary>
	public static void ForceRefresh(this EnhancedScroller scroller, bool jumpToZero = false)
	{
		if (jumpToZero)
		{
			scroller.JumpToDataIndex(0, 0f, 0f, true, EnhancedScroller.TweenType.immediate, 0f, null);
			scroller.ReloadData();
		}
		else
		{
			// Read before ReloadData, which may reset the position.
			float currentPosition = scroller.ScrollPosition;
			scroller.ReloadData();
			scroller.ScrollPosition = currentPosition;
		}
	}
}
