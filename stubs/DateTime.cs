// Stand-in for the game's clock: minutes pass only when AddMinutes is called.
using System;

namespace ElleLia.VF.DateTime.Logic
{
    public interface IDateTimeSceneManager
    {
        Day Day { get; }
    }

    public class DateTimeSceneManager : IDateTimeSceneManager
    {
        public Day Day { get; } = new Day();
    }

    public class Day
    {
        public event Action<byte> OnMinutesAdded;

        public void AddMinutes(byte p_minutes)
        {
            OnMinutesAdded?.Invoke(p_minutes);
        }
    }
}
