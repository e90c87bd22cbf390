// Starts the game in its first scene and plays it from typed lines on standard input, printing what
// the game prints. Consola.Ayuda lists the commands.
using System;

Escenas.Iniciar();
Consola consola = new Consola();
Console.WriteLine(Consola.Ayuda);
string linea;
while ((linea = Console.ReadLine()) != null)
{
	if (Console.IsInputRedirected) Console.WriteLine("> " + linea);
	consola.Ejecutar(linea);
}
