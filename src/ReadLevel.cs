/*
 * Builds a level from a comma-separated text grid. The first five lines are read as rows 115 px
 * apart and each cell as a column 100 px wide. Each recognised letter adds a rectangle or object
 * to the matching public list. Lines past the fifth are ignored and unknown cells are skipped. The
 * lists are never cleared, so a second ReadFile call appends to the earlier content.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using System.IO;

namespace Middle_School_Mayhem
{
    class ReadLevel
    {
        public List<Rectangle> batPositions = new List<Rectangle>();
        public List<Rectangle> tankPositions = new List<Rectangle>();
        public List<Rectangle> basketballPositions = new List<Rectangle>();
        public List<Rectangle> footballerPositions = new List<Rectangle>();
        public List<Rectangle> hazardPositions = new List<Rectangle>();

        public List<Rectangle> gymBossPosition = new List<Rectangle>();
        public List<Floor> floorList = new List<Floor>();
        public List<Platform> platformList = new List<Platform>();
        
        int edge;
        public int Edge
        {
            get { return edge; }
            set { edge = value; }
        } 

        

        public void ReadFile(string fileName)
        {
            StreamReader lvlReader = null;
            try
            {
                lvlReader = new StreamReader(fileName);
                
                for(int i = 0; i < 5; i++)
                {
                    // Row i has its top at y = i*115, so rows start at 0, 115, 230, 345 and 460.
                    int locY = i * 115;

                    int locX = 0;
                    string readLine = lvlReader.ReadLine();
                    string[] cells = readLine.Split(',');

                    for(int j = 0; j < cells.Length; j++)
                    {
                        locX = j * 100;
                        // Cells are compared as exact strings, so a cell with spaces around the
                        // letter matches nothing.
                        if (cells[j] == "O")
                        {
                            //do nothing
                        }
                        else if(cells[j] == "B")
                        {
                            batPositions.Add(new Rectangle(locX, locY, 40, 40));
                        }
                        else if(cells[j] == "T")
                        {
                            // For example, a "T" in row 2, column 3 gives locX 300 and locY 230,
                            // and a 100x80 box at (300, 265) whose bottom is at y 345, where the
                            // next row starts.
                            tankPositions.Add(new Rectangle(locX, locY+35, 100, 80));
                        }
                        else if(cells[j] == "K")
                        {
                            basketballPositions.Add(new Rectangle(locX, locY + 35, 40, 40));
                        }
                        else if(cells[j] == "F")
                        {
                            footballerPositions.Add(new Rectangle(locX, locY + 35, 59, 80));
                        }
                        else if(cells[j] == "H")
                        {
                            hazardPositions.Add(new Rectangle(locX, locY + 15, 100, 80));
                        }
                        else if(cells[j] == "P")
                        {
                            platformList.Add(new Platform(locX, locY));
                        }
                        else if(cells[j] == "E")
                        {
                            // Floor takes only x, so its y is fixed at 460 whatever row the "E" is
                            // in.
                            floorList.Add(new Floor(locX));
                        }
                        else if(cells[j] == "G")
                        {
                            gymBossPosition.Add(new Rectangle(locX+60, locY+15, 40, 100));
                        }
                        else if(cells[j] == "*")
                        {
                            // Records the right edge of the marked column; for example, column 7
                            // gives 799. If several "*" cells exist, the last one read wins.
                            edge = locX + 99;
                        }
                    }
                }
            }
            catch(FileNotFoundException e)
            {//if file cannot be found
                // Only a missing file is caught, and its message is written to the console. The
                // finally block closes the reader whether or not reading succeeded.
                Console.WriteLine(e.Message);
            }
            finally
            {
                if (lvlReader != null)
                {
                    lvlReader.Close();
                }
            }
        }

    }
}
