// Stands in for Bitverse.Unity.Gui's BitLabel.
public class BitLabel : BitControl
{
}
