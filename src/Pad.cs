/*
 * Polls up to four XInput pads and merges their d-pads, left sticks and A/B buttons into one bit
 * mask of the constants below. Query tries xinput1_4 first and moves permanently to xinput9_1_0
 * when the DLL or its entry point is missing. With neither available, every pad reads as absent.
 */
using System;
using System.Runtime.InteropServices;

// XInput polling, loaded against whichever runtime DLL is present. The API is
// identical across the two, so either may be absent.
internal static class Pad {
    public const int Up = 1, Down = 2, Left = 4, Right = 8, A = 16, B = 32, Count = 6;
    public static bool Connected;

    [DllImport( "xinput1_4.dll", EntryPoint = "XInputGetState" )]
    static extern uint Get14( uint i, out State s );

    [DllImport( "xinput9_1_0.dll", EntryPoint = "XInputGetState" )]
    static extern uint Get910( uint i, out State s );

    static int mode = 0;

    static bool Query( uint i, out State s ) {
        s = new State();
        while ( mode < 2 ) {
            // A zero return from XInputGetState means the pad answered, and any other code skips
            // that slot.
            try { return ( mode == 0 ? Get14( i, out s ) : Get910( i, out s ) ) == 0; }
            catch ( DllNotFoundException ) { mode++; }
            catch ( EntryPointNotFoundException ) { mode++; }
        }
        return false;
    }

    public static int Poll() {
        int pressed = 0;
        bool any = false;
        for ( uint i = 0; i < 4; i++ ) {
            State s;
            if ( !Query( i, out s ) )
                continue;
            any = true;
            int b = s.Buttons;
            // A stick counts as a direction beyond 16000 of its signed 16-bit range, about half
            // deflection.
            if ( ( b & 0x0001 ) != 0 || s.LY > 16000 ) pressed |= Up;
            if ( ( b & 0x0002 ) != 0 || s.LY < -16000 ) pressed |= Down;
            if ( ( b & 0x0004 ) != 0 || s.LX < -16000 ) pressed |= Left;
            if ( ( b & 0x0008 ) != 0 || s.LX > 16000 ) pressed |= Right;
            if ( ( b & 0x1000 ) != 0 ) pressed |= A;
            if ( ( b & 0x2000 ) != 0 ) pressed |= B;
        }
        Connected = any;
        return pressed;
    }

    /// <summary>
    /// Field order mirrors the native XINPUT_STATE layout that the call fills.
    /// </summary>
    struct State {
        public uint Packet;
        public ushort Buttons;
        public byte LT, RT;
        public short LX, LY, RX, RY;
    }
}
