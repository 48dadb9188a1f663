// Stand-in for the account/bank SDK: the component hosting its web pages, which these machines cannot show.
using UnityEngine;

namespace LCD.Internal.Web
{
	public class LCDWebView : MonoBehaviour
	{
	}
}
