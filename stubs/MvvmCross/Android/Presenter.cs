// Replacement of MvvmCross (Android part) written for this project: the presenter that shows a view model's fragment or dialog, and its attributes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Support.V4.App;
using Android.Views;
using Java.Lang;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Android.Presenters
{
    public interface IMvxAndroidViewPresenter : IMvxViewPresenter
    {
    }
}

namespace MvvmCross.Platforms.Android.Presenters.Attributes
{
    /// <summary>
    /// What is popped before a fragment is shown. Single: the fragment stands once in the back stack, so an entry of
    /// its name and those above it are popped before it is shown again (a second tap on an editor's row does not
    /// stack a second editor over the first).
    /// </summary>
    public enum MvxPopBackStack
    {
        None = 0,
        Inclusive = 1,
        Single = 2,
    }

    /// <summary>
    /// Shows the fragment in the container FragmentContentId of the activity whose view model is
    /// ActivityHostViewModelType. Animations, caching, a host fragment and a pop by name are accepted and not used.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class MvxFragmentPresentationAttribute : Attribute
    {
        public MvxFragmentPresentationAttribute(
            Type activityHostViewModelType = null,
            int fragmentContentId = global::Android.Resource.Id.Content,
            bool addToBackStack = false,
            int enterAnimation = int.MinValue,
            int exitAnimation = int.MinValue,
            int popEnterAnimation = int.MinValue,
            int popExitAnimation = int.MinValue,
            int transitionStyle = int.MinValue,
            Type fragmentHostViewType = null,
            bool isCacheableFragment = false,
            string tag = null,
            string popBackStackImmediateName = "",
            MvxPopBackStack popBackStackImmediateFlag = MvxPopBackStack.Inclusive)
        {
            ActivityHostViewModelType = activityHostViewModelType;
            FragmentContentId = fragmentContentId;
            AddToBackStack = addToBackStack;
            Tag = tag;
        }

        public Type ActivityHostViewModelType { get; }

        public int FragmentContentId { get; }

        public bool AddToBackStack { get; set; }

        /// <summary>The fragment's tag and back-stack name; by default its Java name ([Register]).</summary>
        public string Tag { get; }

        public MvxPopBackStack PopBackStack { get; set; }
    }

    /// <summary>Shows the fragment as a dialog over the current activity.</summary>
    public class MvxDialogFragmentPresentationAttribute : MvxFragmentPresentationAttribute
    {
        public bool Cancelable { get; set; } = true;
    }
}

namespace MvvmCross.Droid.Support.V7.AppCompat
{
    /// <summary>
    /// Finds the fragment class of a view model in the view assemblies (the first generic argument of its base classes
    /// that is a view model), gives the new fragment the view model that the navigation created and shows it as its
    /// presentation attribute says, tag and back-stack name being the fragment's Java name. A screen fragment is the
    /// one screen of its host: the transaction also removes the fragments of the containers stacked beside its own
    /// (content_frame, main_frame and main_content of activity_main), so the activity holds the menu and one screen,
    /// as MainActivity's GetCurrentFragment expects, and popping the entry brings the earlier screen back. Only a
    /// screen shown without back stack in a container above stays when a screen goes onto the back stack: it still
    /// covers it, as on the device (the licence screen stays in front of an imported configuration until accepted).
    /// </summary>
    public class MvxAppCompatViewPresenter : IMvxAndroidViewPresenter
    {
        private readonly List<Assembly> viewAssemblies;
        private List<Type> viewTypes;

        public MvxAppCompatViewPresenter(IEnumerable<Assembly> androidViewAssemblies)
        {
            viewAssemblies = androidViewAssemblies.Distinct().ToList();
        }

        /// <summary>False when no activity of the fragment's host view model is alive.</summary>
        public bool Show(MvxViewModelRequest request)
        {
            var viewType = ViewTypes().FirstOrDefault(t => typeof(Fragment).IsAssignableFrom(t) && ViewModelTypeOf(t) == request.ViewModelType)
                ?? throw new InvalidOperationException("No fragment in the view assemblies shows " + request.ViewModelType.Name);
            var attribute = viewType.GetCustomAttribute<MvxFragmentPresentationAttribute>(true)
                ?? throw new InvalidOperationException(viewType.Name + " has no presentation attribute");
            var host = MvxAppCompatActivity.Live.LastOrDefault(a => !a.IsFinishing && (attribute.ActivityHostViewModelType == null || a.ViewModelType == attribute.ActivityHostViewModelType));
            if (host == null)
            {
                return false;
            }

            Present(host, viewType, attribute, request.ViewModelInstance);
            return true;
        }

        /// <summary>Dismisses the dialog of the view model, or pops (removes) its fragment.</summary>
        public bool Close(IMvxViewModel viewModel)
        {
            foreach (var activity in MvxAppCompatActivity.Live.ToList())
            {
                var manager = activity.SupportFragmentManager;
                var fragment = manager.Fragments.FirstOrDefault(f => (f as IMvxFragmentView)?.ViewModel == viewModel);
                if (fragment is DialogFragment dialog)
                {
                    dialog.Dismiss();
                    return true;
                }

                if (fragment != null)
                {
                    if (InBackStack(manager, fragment.Tag))
                    {
                        manager.PopBackStack(fragment.Tag, FragmentManager.PopBackStackInclusive);
                    }
                    else
                    {
                        manager.BeginTransaction().Remove(fragment).Commit();
                    }

                    return true;
                }
            }

            return false;
        }

        private static void Present(MvxAppCompatActivity host, Type viewType, MvxFragmentPresentationAttribute attribute, IMvxViewModel viewModel)
        {
            var name = Class.FromType(viewType).Name;
            var fragment = Fragment.Instantiate(host, name);
            ((IMvxFragmentView)fragment).ViewModel = viewModel;
            var tag = attribute.Tag ?? name;
            var manager = host.SupportFragmentManager;
            if (fragment is DialogFragment dialog)
            {
                dialog.Cancelable = (attribute as MvxDialogFragmentPresentationAttribute)?.Cancelable ?? true;
                dialog.Show(manager.BeginTransaction(), tag);
                return;
            }

            if (attribute.PopBackStack == MvxPopBackStack.Single && InBackStack(manager, tag))
            {
                manager.PopBackStackImmediate(tag, FragmentManager.PopBackStackInclusive);
            }

            var transaction = manager.BeginTransaction();
            foreach (var (other, above) in StackedScreens(host, attribute.FragmentContentId))
            {
                if (!(above && attribute.AddToBackStack && !InBackStack(manager, other.Tag)))
                {
                    transaction.Remove(other);
                }
            }

            transaction.Replace(attribute.FragmentContentId, fragment, tag);
            if (attribute.AddToBackStack)
            {
                transaction.AddToBackStack(tag);
            }

            transaction.Commit();
        }

        /// <summary>The fragments in the containers that share a parent with the given container, and whether they lie above it.</summary>
        private static List<(Fragment Fragment, bool Above)> StackedScreens(MvxAppCompatActivity host, int containerId)
        {
            var container = host.FindViewById(containerId);
            if (!(container?.Parent is ViewGroup frame))
            {
                return new List<(Fragment, bool)>();
            }

            var containers = Enumerable.Range(0, frame.ChildCount).Select(frame.GetChildAt).Where(v => v.Id != 0 && v != container).ToList();
            return host.SupportFragmentManager.Fragments
                .Select(f => (Fragment: f, View: containers.FirstOrDefault(v => v.Id == f.Id)))
                .Where(f => f.View != null)
                .Select(f => (f.Fragment, frame.IndexOfChild(f.View) > frame.IndexOfChild(container)))
                .ToList();
        }

        private static bool InBackStack(FragmentManager manager, string name) =>
            Enumerable.Range(0, manager.BackStackEntryCount).Any(i => manager.GetBackStackEntryAt(i).Name == name);

        private static Type ViewModelTypeOf(Type viewType)
        {
            for (var type = viewType; type != null; type = type.BaseType)
            {
                var viewModelType = type.IsGenericType ? type.GetGenericArguments().FirstOrDefault(typeof(IMvxViewModel).IsAssignableFrom) : null;
                if (viewModelType != null)
                {
                    return viewModelType;
                }
            }

            return null;
        }

        private List<Type> ViewTypes() => viewTypes ??= viewAssemblies.SelectMany(a =>
        {
            try
            {
                return a.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null).ToArray();
            }
        }).Where(t => t.IsClass && !t.IsAbstract).ToList();
    }
}
