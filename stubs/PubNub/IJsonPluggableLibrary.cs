// Stand-in for the PubNub client: the JSON library the client serializes its results through.
namespace PubNubMessaging.Core
{
	public interface IJsonPluggableLibrary
	{
		string SerializeToJsonString(object objectToSerialize);

		object DeserializeToObject(string jsonString);
	}
}
