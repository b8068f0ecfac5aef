/*
 * Chooses the fragment animations for navigation push and pop by switching on a transition type.
 * SetupPageTransition is overridden without calling base, so every type gets either the animations
 * set here or no custom animations. Each SetCustomAnimations call takes enter, exit, pop-enter and
 * pop-exit animations in that order, drawn from the AppCompat resources.
 */
using System.ComponentModel;
using Android.Content;
using AndroidX.Fragment.App;
using SplitTheBill.Controls;
using Xamarin.Forms.Platform.Android.AppCompat;

namespace SplitTheBill.Android.Renderers
{

    public class TransitionNavigationPageRenderer : NavigationPageRenderer
    {
        public TransitionNavigationPageRenderer(Context context) : base(context)
        {
        }

        /// <summary>
        /// The field is only initialised here and no code in this class changes it, so
        /// SlideFromRight is the case taken.
        /// </summary>
        TransitionType _transitionType = TransitionType.SlideFromRight;
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only forwards to the base; no element property is read into the transition type.
            base.OnElementPropertyChanged(sender, e);
        }

        protected override void SetupPageTransition(FragmentTransaction transaction, bool isPush)
        {
            switch (_transitionType)
            {
                // None and Default both return without setting custom animations, leaving the
                // transaction as it was passed in.
                case TransitionType.None:
                    return;
                case TransitionType.Default:
                    return;
                case TransitionType.Fade:
                    // The pop-enter and pop-exit slots reuse the same two fade resources in
                    // swapped order.
                    transaction.SetCustomAnimations(Resource.Animation.abc_fade_in, Resource.Animation.abc_fade_out, Resource.Animation.abc_fade_out, Resource.Animation.abc_fade_in);
                    return;
                case TransitionType.Flip:
                    transaction.SetCustomAnimations(Resource.Animation.abc_grow_fade_in_from_bottom, Resource.Animation.abc_shrink_fade_out_from_bottom, Resource.Animation.abc_shrink_fade_out_from_bottom, Resource.Animation.abc_grow_fade_in_from_bottom);
                    return;
                case TransitionType.Scale:
                    transaction.SetCustomAnimations(Resource.Animation.abc_popup_enter, Resource.Animation.abc_popup_exit, Resource.Animation.abc_popup_exit, Resource.Animation.abc_popup_enter);
                    return;
                case TransitionType.SlideFromLeft:
                    // A push slides the new page in from the left and the old one out to the
                    // right; the pop branch reverses these directions.
                    if (isPush)
                    {
                        transaction.SetCustomAnimations(Resource.Animation.abc_slide_in_left, Resource.Animation.abc_slide_out_right, Resource.Animation.abc_slide_in_right, Resource.Animation.abc_slide_out_left);
                    }
                    else
                    {
                        transaction.SetCustomAnimations(Resource.Animation.abc_slide_in_right, Resource.Animation.abc_slide_out_left, Resource.Animation.abc_slide_in_left, Resource.Animation.abc_slide_out_right);
                    }
                    return;
                case TransitionType.SlideFromRight:
                    // This is the mirror of SlideFromLeft: a push brings the new page in from the
                    // right and moves the old one out to the left.
                    if (isPush)
                    {
                        transaction.SetCustomAnimations(Resource.Animation.abc_slide_in_right, Resource.Animation.abc_slide_out_left, Resource.Animation.abc_slide_in_left, Resource.Animation.abc_slide_out_right);
                    }
                    else
                    {
                        transaction.SetCustomAnimations(Resource.Animation.abc_slide_in_left, Resource.Animation.abc_slide_out_right, Resource.Animation.abc_slide_in_right, Resource.Animation.abc_slide_out_left);
                    }

                    return;
                case TransitionType.SlideFromTop:
                    // The push and pop sets here are the same four animations SlideFromBottom
                    // uses, with the two branches exchanged.
                    if (isPush)
                    {
                        transaction.SetCustomAnimations(Resource.Animation.abc_slide_in_top, Resource.Animation.abc_slide_down, Resource.Animation.abc_fade_in_from_top, Resource.Animation.abc_fade_out_from_top);
                    }
                    else
                    {
                        transaction.SetCustomAnimations(Resource.Animation.abc_fade_in_from_top, Resource.Animation.abc_fade_out_from_top, Resource.Animation.abc_slide_in_top, Resource.Animation.abc_slide_down);
                    }

                    return;
                case TransitionType.SlideFromBottom:
                    // Uses the SlideFromTop pop set on push and its push set on pop.
                    if (isPush)
                    {
                        transaction.SetCustomAnimations(Resource.Animation.abc_fade_in_from_top, Resource.Animation.abc_fade_out_from_top, Resource.Animation.abc_slide_in_top, Resource.Animation.abc_slide_down);
                    }
                    else
                    {
                        transaction.SetCustomAnimations(Resource.Animation.abc_slide_in_top, Resource.Animation.abc_slide_down, Resource.Animation.abc_fade_in_from_top, Resource.Animation.abc_fade_out_from_top);
                    }
                    return;
            }
        }
    }
}
