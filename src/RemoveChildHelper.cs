/*
 * Extension method that detaches a child element from whichever WPF container holds it. The parent
 * is tested as a Panel, a Decorator, a ContentPresenter and then a ContentControl, and only the
 * first match acts. A panel removes the child from its collection, while the other three clear
 * their single slot only when it holds that exact child. A parent of any other type is left
 * unchanged.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace ZALTELIO.Player
{
    public static class RemoveChildHelper
    {
        public static void RemoveChild(this DependencyObject parent, UIElement child)
        {
            var panel = parent as Panel;
            if (panel != null)
            {
                panel.Children.Remove(child);
                return;
            }

            var decorator = parent as Decorator;
            if (decorator != null)
            {
                if (decorator.Child == child)
                {
                    decorator.Child = null;
                }
                return;
            }

            var contentPresenter = parent as ContentPresenter;
            if (contentPresenter != null)
            {
                if (contentPresenter.Content == child)
                {
                    contentPresenter.Content = null;
                }
                return;
            }

            var contentControl = parent as ContentControl;
            if (contentControl != null)
            {
                if (contentControl.Content == child)
                {
                    contentControl.Content = null;
                }
                return;
            }

            // Note: the ItemsControl also have its own child (the internal items Panel). Hence there is no special rule required. 
        }
    }
}
