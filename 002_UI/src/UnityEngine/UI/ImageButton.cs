/*
 * Wraps a Button with an Image and a plain C# OnClick event. Clicks are passed on to OnClick
 * subscribers, and the image can be shown or hidden. When no image is assigned, Awake uses the
 * first Image found on this object or its children.
 */
using System;
using Garrotra.Logics;
using UnityEngine;
using UnityEngine.UI;

namespace UnityEngine.UI
{
	[RequireComponent(typeof(Button))]
	public class ImageButton : MonoBehaviour
	{
		[SerializeField] private Image _image;

		public Image Image
		{
			get { return _image; }
		}

		public event Action OnClick;

		void Awake()
		{
			if (_image == null)
			{
				_image = GetComponentInChildren<Image>();
			}

			GetComponent<Button>().onClick.AddListener(Click);
		}
		
		public void SetActiveImage(bool active)
		{
			Image.gameObject.SetActive(active);
		}

		public bool GetImageActive()
		{
			return Image.gameObject.activeSelf;
		}

		public void ResetCallback()
		{
			OnClick = null;
		}

		void Click()
		{
			OnClick?.Invoke();
		}
	}
}
