using System;
using System.Collections.Generic;
using UnityEngine;

namespace Rentavia.GameSystem.Core
{
    /// <summary>
    /// Every note of the game, read from a text asset with one "ID;Name;Page;Page..." line a note.
    /// </summary>
    public class NotesSystem
    {
        List<Note> notes = new List<Note>();

        /// <summary>
        /// False when the asset is missing.
        /// </summary>
        public bool Load(string path)
        {
            TextAsset asset = Resources.Load<TextAsset>(path);
            if (asset == null) return false;

            notes.Clear();
            foreach (string[] fields in TiersSystem.ReadLines(asset.text, ';'))
            {
                Note note = new Note { ID = Convert.ToInt32(fields[0]), Name = fields[1] };
                for (int i = 2; i < fields.Length; i++) note.Pages.Add(fields[i]);
                notes.Add(note);
            }
            return true;
        }

        public Note GetNote(int id)
        {
            return notes.Find(note => note.ID == id);
        }
    }
}
