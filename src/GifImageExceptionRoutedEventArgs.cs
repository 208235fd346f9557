/*
 * Routed event arguments that carry an Exception in a public field, which the constructor leaves
 * unset for separate assignment.
 */
using System;
using System.Windows;

namespace RecipleModule
{
    public class GifImageExceptionRoutedEventArgs : RoutedEventArgs
    {
        public Exception ErrorException;

        public GifImageExceptionRoutedEventArgs(RoutedEvent routedEvent, Object obj)
            : base(routedEvent, obj)
        { }

    }   // end class GifImageExceptionRoutedEventArgs
}
