using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// <summary>
/// The viewers' comment feed: a pushed tag adds comments picked at random from that tag's list.
/// </summary>
public class CommentsController : MonoBehaviour
{
    [System.Serializable]
    public class TagComments
    {
        public string tag;
        public List<string> comments;
    }

    public List<TagComments> tag_comments;
    public TMP_Text comments_text;
    public int maxLines = 8;
    List<string> feed = new();

    public void pushTag(string tag, int amount)
    {
        TagComments entry = tag_comments.Find(t => t.tag == tag);
        if (entry == null || entry.comments.Count == 0)
            return;

        for (int i = 0; i < amount; i++)
            feed.Add(entry.comments[Random.Range(0, entry.comments.Count)]);

        // Only the newest lines stay on screen.
        if (feed.Count > maxLines)
            feed.RemoveRange(0, feed.Count - maxLines);

        comments_text.text = string.Join("\n", feed);
    }
}
