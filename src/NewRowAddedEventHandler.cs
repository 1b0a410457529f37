/// <summary>
/// Called by a grid for each row it adds, so a screen can style it, such as colouring the user's
/// team.
/// </summary>
public delegate void NewRowAddedEventHandler(object sender, GridRow row);
