/*
 * Plain data holder for one found device: addresses, version and account details.
 */
using System;

namespace SearchAPI
{
	public class Device
	{
		public string MacAddr { get; set;}
		public string Ip { get; set;}
		public string Version { get; set;}
		public string Account { get; set;}
		public string Password { get; set;}
	}
}
