/*
 * Fixed strings for requests: the platform name is always android, plus four request-type names.
 */
using UnityEngine;


namespace BridaFen.Pulse.Domain.SupernovaModule.Constants
{
	public class SupernovaConstants {
		public static string CurrentPlatform {
			get{ return "android"; }
		}
		public const string GET = "get";
		public const string POST = "post";
		public const string CREATE = "create";
		public const string DELETE = "delete";
	}
}
