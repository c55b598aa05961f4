/// <summary>
/// The binding interface that TemplateFriendInfoUI names in its BindInterface attribute. The friend
/// row looks up its widgets itself (its _PATH constants), and nothing binds through this interface,
/// so it declares no widget.
/// </summary>
public interface IBindTemplateFriendInfoUI
{
}
