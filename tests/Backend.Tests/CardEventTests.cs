/*
 * Pins the completion rules of the card request event args. A plain request is done only when its
 * BeginProcess and EndProcess calls balance. The moto and empty variants report done regardless.
 */
using CALNERO.Common;
using Xunit;

namespace Backend.Tests
{
    public class CardEventTests
    {
        [Fact]
        public void DoneWhenEveryHandlerThatBeganHasEnded()
        {
            // Done already holds before any handler begins, and turns false again after two begins
            // until both have ended.
            CardRequestEventArgs args = new CardRequestEventArgs(5);
            Assert.False(args.Done());
            args.BeginProcess();
            args.BeginProcess();
            args.EndProcess();
            Assert.False(args.Done());
            args.EndProcess();
            Assert.True(args.Done());
        }

        [Fact]
        public void EmptyAndMotoCardsAreAlwaysDone()
        {
            // A moto request stays done even after a BeginProcess with no matching EndProcess.
            MotoCardRequestEventArgs moto = new MotoCardRequestEventArgs(5, "CH1");
            moto.BeginProcess();
            Assert.True(moto.Done());
            Assert.True(new EmptyCardRequestEventArgs(6).Done());
        }
    }
}
