/*
 * Event data that carries a new Viaflo96Position, set once in the constructor and read-only
 * afterwards.
 */
using System;
using BusinessObject;

namespace GARTATEC.View.Navigation.Pipettor
{
    public class Viaflo96PositionChangedEventArgs : EventArgs
    {
        public Viaflo96Position Position { get; private set; }

        public Viaflo96PositionChangedEventArgs(Viaflo96Position position)
        {
            this.Position = position;
        }
    }
}
