// Stand-in for OpenIAB: MainScript names its Purchase; nothing makes one.
namespace OnePF {
	public class Purchase {
	}
}
