/*
 * Wraps one Workspace value in a Freezable with a registered dependency property, so it can be the
 * target of a data binding and be read back through Parent.
 */
using System.Windows;

namespace BriveTec
{
    public class BndPrx_SensorsCtrlVM : Freezable
    {
        protected override Freezable CreateInstanceCore() 
        {
            return new BndPrx_SensorsCtrlVM();
        }

        public static readonly DependencyProperty ParentProperty = 
            DependencyProperty.Register("Parent", typeof(BririLor.Workspace), typeof(BndPrx_SensorsCtrlVM));

        public BririLor.Workspace Parent
        {
            get { return (BririLor.Workspace)GetValue(ParentProperty); }
            set { SetValue(ParentProperty, value); }
        }    
    }
}
