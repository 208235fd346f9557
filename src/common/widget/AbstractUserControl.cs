/*
 * Base control exposing a protected RecipleNavigation field to subclasses.
 */
using System.Windows;
using System.Windows.Controls;
using RecipleModule;
namespace common.widget
{
    public class AbstractUserControl : UserControl
    {
        protected RecipleNavigation recipleNavigation;
    }
};
