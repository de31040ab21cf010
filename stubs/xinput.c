/* Stand-in for XInput: pad 0 reads "buttons lx ly" from the file that
   XINPUT_STUB names. */
#include <stdio.h>
#include <stdlib.h>

typedef struct { unsigned packet; unsigned short buttons; unsigned char lt, rt; short lx, ly, rx, ry; } State;

unsigned XInputGetState( unsigned i, State *s ) {
    FILE *f = i || !getenv( "XINPUT_STUB" ) ? NULL : fopen( getenv( "XINPUT_STUB" ), "r" );
    int b = 0, x = 0, y = 0;
    if ( !f ) return 1167;
    fscanf( f, "%i %i %i", &b, &x, &y );
    fclose( f );
    *s = ( State ) { 0, b, 0, 0, x, y };
    return 0;
}
