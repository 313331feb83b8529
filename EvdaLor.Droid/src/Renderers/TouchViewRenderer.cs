/*
 * Turns raw touches on a touch view into began, ended and canceled calls on the element, tracking
 * one press at a time.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using EvdaLor;
using EvdaLor.Controls;
using EvdaLor.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(TouchView), typeof(TouchViewRenderer))]
namespace EvdaLor.Droid.Renderers 
{
    class TouchViewRenderer : ViewRenderer<TouchView, Android.Views.View>
    {
        /// <summary>
        /// True between a Down and the Up, Cancel or exit that ends the press; while it is false,
        /// only a Down is acted on.
        /// </summary>
        private bool isBegun;

        public override bool DispatchTouchEvent(MotionEvent motionEvent)
        {
            var et = motionEvent.Action;
            if (isBegun)
            {
                if (et == MotionEventActions.Move)
                {
                    var xpos = motionEvent.GetX();
                    var ypox = motionEvent.GetY();
                    // Moving outside the view's own bounds cancels the press, and later events are
                    // ignored until the next Down.
                    if (xpos < 0 || xpos > Width || ypox < 0 || ypox > Height)
                    {
                        isBegun = false;
                        Element.TouchCanceled();
                    }
                }
                else if (et == MotionEventActions.Up)
                {
                    isBegun = false;
                    Element.TouchEnded();
                }
                else if (et == MotionEventActions.Cancel)
                {
                    isBegun = false;
                    Element.TouchCanceled();
                }
            } else if (et == MotionEventActions.Down)
            {
                isBegun = true;
                Element.TouchBegan();
            }

            // Always true and without calling the base, so children never receive touches.
            return true;
        }

    }
}
