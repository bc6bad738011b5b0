/*
 * Models a player piece whose Position and Color are WPF dependency properties, so bindings and
 * animations can drive them, while Name and Status stay plain fields. Deriving from Animatable
 * makes Player a Freezable, which needs CreateInstanceCore to build the blank instance that
 * cloning fills in.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace ValvaTor.FormulaCRacing
{
    public enum PlayerStatus
    {
        Normal,
        Miss1Turn,
        Miss2Turn,
        Stucked
    }

    public class Player : Animatable
    {
        /// <summary>
        /// Registered without metadata, so Position defaults to 0 and Color to null until set.
        /// </summary>
        public static readonly DependencyProperty PositionProperty =
            DependencyProperty.Register("Position", typeof(int), typeof(Player));

        public static readonly DependencyProperty ColorProperty =
            DependencyProperty.Register("Color", typeof(Brush), typeof(Player));

        /// <summary>
        /// Starts as an empty string, so Name is never null unless set to null.
        /// </summary>
        private string name = String.Empty;

        private PlayerStatus status;

        public int Position
        {
            get { return (int)GetValue(PositionProperty); }
            set { SetValue(PositionProperty, value); }
        }

        public Brush Color
        {
            get { return (Brush)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public PlayerStatus Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// Must return a new Player, not this one, or Freezable copies would share state with the
        /// source.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new Player();
        }
    }
}
