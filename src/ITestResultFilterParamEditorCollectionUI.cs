using System;
using System.Collections;
using System.Collections.Generic;
using Agilent.B1500.GuiModels.Composition;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Operation
{
    /// <summary>
    /// 警告:自動生成されたブロックを変更するとエラーが起こることがあります。
    /// </summary>
    public interface ITestResultFilterParamEditorCollectionUI : IParamEditorCollectionUI, IEnumerable, ITestResultFilterParamEditorUIEvent
    {
        /// <summary>
        /// 指定した位置にあるオブジェクトを取得します。
        /// </summary>
        new ITestResultFilterParamEditorUI this[int index] { get; }

        /// <summary>
        /// 現在のエディタを取得します。
        /// </summary>
        ITestResultFilterParamEditorUI CurrentEditor { get; }

        /// <summary>
        /// 指定したインデックスのエディターのみを選択状態にします
        /// </summary>
        /// <param name="index">Index</param>
        void SelectSingleEditor(int index);
    }
}
