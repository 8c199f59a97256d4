/*
 * Action mode callback that only raises ActionModeTriggered while a mode is being created.
 * OnCreateActionMode returns false, which cancels the mode, so subscribers are notified but no
 * action bar appears.
 */
using Android.Views;
using Java.Lang;
using System;

namespace Quint4ConfiguratorAppNative.Droid.Fragments.UIComponents
{
	class CustomActionModeCallback : Java.Lang.Object, ActionMode.ICallback
	{
		public event EventHandler ActionModeTriggered;

		public bool OnActionItemClicked(ActionMode mode, IMenuItem item)
		{
			return false;
		}


		public bool OnCreateActionMode(ActionMode mode, IMenu menu)
		{
			ActionModeTriggered?.Invoke(this, new EventArgs());

			return false;
		}


		public void OnDestroyActionMode(ActionMode mode)
		{
		}


		public bool OnPrepareActionMode(ActionMode mode, IMenu menu)
		{
			return false;
		}
	}
}
