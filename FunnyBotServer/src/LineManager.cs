/*
 * Loads every named line collection once, when the manager is built, and hands out each
 * collection's lines in turn. Each file in the Lines folder next to the entry assembly is read in
 * groups of three lines: display text, pronounced text, and a third line that is ignored. Lines
 * throws for any name the constructor did not add.
 */
using FunnyBotShared;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FunnyBotServer
{
    public class LineManager
    {
        Dictionary<string, LineCollection> lineCollections = new Dictionary<string, LineCollection>();

        public LineManager()
        {
            AddCollection("Gamewinner");
            AddCollection("Intermissions");
            AddCollection("Intro1");
            AddCollection("Intro2");
            AddCollection("Intro3");
            AddCollection("Intro4Rules");
            AddCollection("Intro5");
            AddCollection("Intro6Begin");
            AddCollection("Preanswer");
            AddCollection("Preprompt");
            AddCollection("Prevote");
            AddCollection("Prompts");
            AddCollection("Roundwinner");
            AddCollection("Inappropriate");
            AddCollection("Noanswer");
            AddCollection("FinalRound");
        }

        void AddCollection(string name)
        {
            lineCollections.Add(name, new LineCollection(name));
        }

        public LineCollection Lines(string str)
        {
            return lineCollections[str];
        }
    }

    public class LineCollection
    {
        public List<TTSLine> Lines { get; private set; }

        public LineCollection(string fileName)
        {
            string[] lines = System.IO.File.ReadAllLines(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + "\\Lines\\" + fileName + ".txt");
            Lines = new List<TTSLine>();
            string display = string.Empty;
            string pronounce = string.Empty;
            byte linesCounter = 0;

            foreach (string line in lines)
            {
                linesCounter++;
                if (linesCounter == 1)
                {
                    display = line;
                }
                if (linesCounter == 2)
                {
                    pronounce = line;
                    Lines.Add(new TTSLine(display, pronounce));
                }
                if(linesCounter == 3)
                {
                    linesCounter = 0;
                }
            }

            // Shuffled once per load, so the order differs between runs but repeats on each cycle
            // within a run.
            Lines.Shuffle();
        }

        int lineIndex = 0;

        public TTSLine GetNext()
        {
            // Each file needs at least one complete pair, since this indexes the list directly;
            // the index wraps to 0 after the last line.
            var line = Lines[lineIndex];
            lineIndex++;

            if(lineIndex >= Lines.Count)
            {
                lineIndex = 0;
            }

            return line;
        }
    }
}
