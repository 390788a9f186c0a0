/*
 * Fixes the element type of the locked, cursor-based collection to Express.
 */
namespace ThreadDemo
{
    public class ExpressCollection:BaseCollection<Express>
	{
		
	}
}
