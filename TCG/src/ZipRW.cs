/// <summary>
/// Zip archive reader and writer that Prerender keeps a slot for (Prerender.m_ZipRwInstance); the
/// scripts never create one or call into it, so it holds nothing.
/// </summary>
public class ZipRW
{
}
