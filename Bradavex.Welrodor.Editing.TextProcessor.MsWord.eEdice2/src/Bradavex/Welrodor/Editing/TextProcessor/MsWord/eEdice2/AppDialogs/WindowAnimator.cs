/*
 * Animates a WPF window's height from its current value to a new one over 300 milliseconds. The
 * work goes through the given dispatcher, so a caller on any thread can resize a window owned by
 * the UI thread; Invoke blocks until the animation has been started.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.AppDialogs
{
    public static class WindowAnimator
    {
        public static void ChangeHeightAnimate(Dispatcher dispatcher, Window window, double newHeight)
        {
            dispatcher.Invoke(() =>
            {
                // Height is read inside the dispatcher callback, on the window's own thread. If an
                // earlier height animation is still running, this reads its current animated
                // value, so the new animation starts where the window is now rather than jumping.
                double oldHeight = window.Height;
                DoubleAnimation doubleAnimation =
                    new DoubleAnimation
                    {
                        Duration = new Duration(TimeSpan.FromMilliseconds(300)),
                        From = oldHeight,
                        To = newHeight,
                        FillBehavior = FillBehavior.HoldEnd
                    };

                window.BeginAnimation(FrameworkElement.HeightProperty, doubleAnimation);
            });
        }
    }
}
