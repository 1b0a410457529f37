// Stands in for Bitverse.Unity.Gui's BitWindow.
public class BitWindow : BitControl
{
}
