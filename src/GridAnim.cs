public enum GridAnim
{
	none,
	fade
}
