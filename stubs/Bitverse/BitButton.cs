// Stands in for Bitverse.Unity.Gui's BitButton.
public class BitButton : BitControl
{
}
