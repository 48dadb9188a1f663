/*
 * One persuade entry: an int id and a double progress, both settable.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;

namespace BridaFen.Pulse.Domain.GamerModule
{
	public interface IGamerPersuadeChar {
		int Id { get; set; }

		double Progress { get; set; }
	}
}
