/*
 * Static analytics helpers. ReportStart and ReportEnd copy the caller's data, add a TimeTracker's
 * random loading id, and at the end also add the elapsed seconds, then pass the result to
 * ReportAnalytics. The tracker object returned by GetStart or ReportStart is what links an end
 * event to its start event. Copying first keeps the added keys out of the caller's dictionary.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Reporting : MonoBehaviour
{
    private class TimeTracker
    {
        public int loadingId = new System.Random().Next();
        public DateTime startupTime = System.DateTime.Now;

        public void TrackStart(IDictionary<string, string> data)
        {
            // Dictionary.Add throws if the data already contains a "loadingId" key.
            data.Add("loadingId", loadingId.ToString());
        }

        public void TrackEnd(IDictionary<string, string> data)
        {
            // The end event gets the same loading id as the start event, which pairs the two.
            TrackStart(data);
            TimeSpan length = System.DateTime.Now - startupTime;
            // The "F" format gives two decimal places, so 3.4567 seconds becomes "3.46", using the
            // current culture's decimal separator.
            data.Add("timeTaken", string.Format("{0:F}", length.TotalSeconds));
        }
    }

    private class DictionaryCopy : Dictionary<string, string>
    {
        public DictionaryCopy(IDictionary<string, string> original)
        {
            // A null original gives an empty copy, so callers may pass null data.
            if (original != null)
            {
                foreach (KeyValuePair<string, string> kvpair in original)
                {
                    this.Add(kvpair.Key, kvpair.Value);
                }
            }
        }
    }

    public static object GetStart()
    {
        return new TimeTracker();
    }

    public static object ReportStart(string category, string eventId, IDictionary<string, string> data, object timeTracker = null)
    {
        TimeTracker tt = timeTracker as TimeTracker;
        if (tt == null) tt = new TimeTracker();
        // TrackStart writes into the copy, which leaves the caller's dictionary unchanged and lets
        // ReportAnalytics skip a second copy.
        data = new DictionaryCopy(data);
        tt.TrackStart(data);
        ReportAnalytics(category, eventId, data);

        return tt;
    }

    public static void ReportEnd(string category, string eventId, IDictionary<string, string> data, object timeStamp)
    {
        data = new DictionaryCopy(data);
        // If no TimeTracker is passed, the end event is still reported, but without a loading id
        // or timing.
        TimeTracker tt = timeStamp as TimeTracker;

        if (tt != null)
        {
            tt.TrackEnd(data);
        }

        ReportAnalytics(category, eventId, data);
    }

    public static void ReportAnalytics(string category, string eventId, IDictionary<string, string> data)
    {
        // An existing DictionaryCopy is used as it is; any other dictionary, or null, is copied
        // first.
        if ((data == null) || !(data is DictionaryCopy))
        {
            data = new DictionaryCopy(data);
        }

        if (eventId == "TUTORIALPROGRESS" && data["step"] == "24")
        {
            return;
        }
    }

    public static void ReportBreadcrumb(string message)
    {
    }

    public static void ReportHandledException(System.Exception ex)
    {
    }


    public static string flattenIntAttay(string tag , int[] param){
		return string.Empty;


	}

	public static object BuildPlayerState() {

		Dictionary<string,string> opd = new Dictionary<string, string>();

		return opd;
	}

	private static string BuildDeckState(int[] characterIds) {
        string deck = string.Empty;

		return deck;
	}



	public static void ReportResearchTreeUnlock(int treeId)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		data.Add("researchtreeId", treeId.ToString());
		Reporting.ReportAnalytics ("COREGAME","RESEARCHTREEUNLOCK", data);
	}
}
