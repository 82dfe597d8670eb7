/*
 * Builds an AlwgValueField mediator for objects implementing IALWaveformParameter; Test checks
 * eligibility and Create returns null for other targets.
 */
using System.Windows.Forms;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;

namespace Agilent.B1500.Test.Operation
{
    public class AlwgValueFieldProvider : IObjectGuiMediatorProvider
    {
        #region IObjectGuiMediatorProvider メンバー

        public IObjectGuiMediator Create(object target)
        {
            if (!Test(target))
            {
                return null;
            }
            // The as cast cannot yield null here, because Test has just confirmed the type.
            return new AlwgValueField(target as IALWaveformParameter);
        }


        public bool Test(object target)
        {
            return target is IALWaveformParameter;
        }

        #endregion
    }
}
