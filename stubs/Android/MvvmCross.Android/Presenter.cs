// Stand-in for MvvmCross's Android view presenter (MvvmCross.Platforms.Android.Presenters): shows a view
// model's activity, found by name (XxxViewModel -> XxxView) or by the view's typed view model, by
// starting it with the request in its intent; closing finishes it. Fragments are for the app's own
// presenter to place.
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Host;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Android.Presenters
{
    public interface IMvxAndroidViewPresenter : IMvxViewPresenter
    {
    }

    public class MvxAndroidViewPresenter : IMvxAndroidViewPresenter
    {
        protected Activity CurrentActivity => Device.TopActivity;

        public virtual Task<bool> Show(MvxViewModelRequest request)
        {
            var viewType = FindViewType(request.ViewModelType, typeof(Activity))
                ?? throw new InvalidOperationException($"No view found for {request.ViewModelType.Name}");
            return ShowActivity(viewType, request);
        }

        protected virtual Task<bool> ShowActivity(Type activityType, MvxViewModelRequest request)
        {
            var context = (Context)CurrentActivity ?? global::Android.App.Application.Context;
            context.StartActivity(new Intent(context, activityType) { Extra = request });
            return Task.FromResult(true);
        }

        public virtual Task<bool> Close(IMvxViewModel viewModel)
        {
            var activity = Device.Activities.OfType<MvxActivity>().LastOrDefault(a => a.ViewModel == viewModel && !a.IsFinishing);
            activity?.Finish();
            return Task.FromResult(activity != null);
        }

        /// <summary>
        /// The view of a view model among the app's views of a kind: XxxView for XxxViewModel, or
        /// one whose base class names the view model type.
        /// </summary>
        public static Type FindViewType(Type viewModelType, Type kind)
        {
            var views = MvxAndroidSetup.Instance.GetViewAssemblies().SelectMany(a => a.GetTypes())
                .Where(t => !t.IsAbstract && kind.IsAssignableFrom(t)).ToList();
            var name = viewModelType.Name.EndsWith("Model") ? viewModelType.Name.Substring(0, viewModelType.Name.Length - "Model".Length) : null;
            return views.FirstOrDefault(t => t.Name == name)
                ?? views.FirstOrDefault(t => Bases(t).Any(b => b.IsGenericType && b.GetGenericArguments().Contains(viewModelType)));
        }

        private static System.Collections.Generic.IEnumerable<Type> Bases(Type type)
        {
            for (var t = type.BaseType; t != null; t = t.BaseType)
                yield return t;
        }
    }
}
