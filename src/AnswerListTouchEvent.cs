/*
 * Makes an index label clickable inside a scroll view. A click calls back into the Answer1 page
 * with this label's number, while drag and scroll events are passed on to the main ScrollRect, so
 * the list still scrolls when a drag starts on the label. Answer1 sets both links at start, and
 * each handler does nothing while its link is null.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class AnswerListTouchEvent : EventTrigger
{
	/// <summary>
	/// Index number passed to Answer1.OnIndexClick, set per label in the scene.
	/// </summary>
	public int		no;

	private ScrollRect m_mainScroll;

	Answer1 m_object;

	public void SetQuestListOne(Answer1 obj)
	{
		m_object = obj;
	}

	public void SetScrollRect(ScrollRect scroll)
	{
		m_mainScroll = scroll;
	}

	/// <summary>
	/// Overridden without calling the base, so pointer-down entries registered on this EventTrigger
	/// are not run.
	/// </summary>
	override public void OnPointerDown(PointerEventData data)
	{
	}

	override public void OnBeginDrag(PointerEventData eventData) {
		if (m_mainScroll != null) {
			m_mainScroll.OnBeginDrag(eventData);
		}
		
	}

	// Click event
	override public void OnPointerClick(PointerEventData eventData) {
		base.OnPointerClick(eventData);
		if (m_object != null) {
			m_object.OnIndexClick(no);
		}
	}

	override public void OnDrag(PointerEventData eventData) {
		if (m_mainScroll != null) {
			m_mainScroll.OnDrag(eventData);
		}
	}
	
	override public void OnEndDrag(PointerEventData eventData) {
		if (m_mainScroll != null) {
			m_mainScroll.OnEndDrag(eventData);
		}
	}
	
	override public void OnScroll(PointerEventData eventData) {
		if (m_mainScroll != null) {
			m_mainScroll.OnScroll(eventData);
		}
	}

	override public void OnInitializePotentialDrag(PointerEventData eventData) {
		if (m_mainScroll != null) {
			m_mainScroll.OnInitializePotentialDrag(eventData);
		}
	}

}
