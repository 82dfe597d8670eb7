namespace Agilent.B1500.Test.Operation
{
    /// <summary>
    /// ドラッグアンドドロップイベントハンドラ
    /// </summary>
    public delegate void DragAndDropEventHandler(object sender,DragAndDropEventArgs e);
}
