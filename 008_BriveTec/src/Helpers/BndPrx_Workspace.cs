/*
 * Keeps one bindable Space value, a BririLor.Workspace that is null until set, inside a Freezable.
 * WPF can resolve bindings on a Freezable that sits in a resource dictionary, so the value can be
 * bound through that resource.
 */
using System.Windows;

namespace BriveTec.Helpers
{
    /// <summary>
    /// Binding proxy for workspace
    /// </summary>
    public class BndPrx_Workspace : Freezable
    {
        /// <summary>
        /// Every Freezable subclass must supply this factory, because WPF calls it when it clones
        /// or freezes copies. It has to return a new instance of this same type.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new BndPrx_Workspace();
        }

        public static readonly DependencyProperty SpaceProperty =
             DependencyProperty.Register("Space", typeof(BririLor.Workspace), typeof(BndPrx_Workspace),
             new UIPropertyMetadata(null));

        public BririLor.Workspace Space
        {
            get { return (BririLor.Workspace)GetValue(SpaceProperty); }
            set { SetValue(SpaceProperty, value); }
        }

    }
}
