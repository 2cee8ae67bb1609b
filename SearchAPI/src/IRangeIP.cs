/*
 * Yields IP strings one by one and reports their total count.
 */
namespace SearchAPI
{
	public interface IRangeIP
	{
		string nextIP();

		long getIpCount();
	}
}
