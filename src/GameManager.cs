/*
 * Holds game-wide state in one instance, created on first use and read and written by the drag
 * handlers: piece, stick and slot counters, the freezer flag and the saved press position.
 */
using UnityEngine;

// GameManager as a central caller for reset and pause values...       (Singleton Class)
public class GameManager
{
   private static GameManager instance;
   public bool check;
   private GameManager(){  }
   
   public static GameManager Instance { get
        {  if(instance == null)
              {     
                  instance = new GameManager();
              }
              return instance;
        }
    }

    public bool Scale_Cake1;
    public int Current_Cake_Piece;
    public bool TimeStart;
    public bool ChocFreezerIn;
    /// <summary>
    /// Starts at 1, which matches the first slot case in Drag.
    /// </summary>
    public int choclates_FillUp=1;
    public int CurrentBall=1;
    public int CurrentStick=1;
    public int EatCount;
    public Vector3 Position;
    public int I_Carton;
    public int I_ChocPop;
    public int I_Cream;
    
}
