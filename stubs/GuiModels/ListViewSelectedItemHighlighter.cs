// Stand-in for Agilent.B1500.GuiModels.ListViewSelectedItemHighlighter, part of a library absent from this repository.
namespace Agilent.B1500.GuiModels
{
    public static class ListViewSelectedItemHighlighter
    {
    }
}
