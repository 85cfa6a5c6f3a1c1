/*
 * Steps the game scene with Motor.Cuadros and checks its effects: rock spin, flash facing, spark
 * and hand scales, a cube that halts in pause and then reaches the origin and switches off, and
 * the camera shake easing back.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Estados = GestorCosas.Estados;
using Num = System.Numerics;

/// <summary>
/// J18: the effects of the game scene.
/// </summary>
public class Efectos : Prueba
{
	[Fact]
	public void J18_Efectos()
	{
		Juego();
		Assert.InRange(Vector3.Distance(S<Rigidbody>("Roca").angularVelocity, Vector3.zero), 1e-6f, 5);
		var giro = O("Flash").transform.rotation;
		var frente = Num.Vector3.Transform(Num.Vector3.UnitZ, new Num.Quaternion(giro.x, giro.y, giro.z, giro.w));
		Assert.Equal(new Vector3(-1, 0, 0), new Vector3(frente.X, frente.Y, frente.Z));
		var chispa = PoolManager.Spawn("Chispas", Vector3.zero, Quaternion.identity);

		var mano = O("Manita").transform;
		var escalas = new List<float>();
		void Cuadros(int n)
		{
			// The hand's x scale is taken after each frame, one entry per frame, the 45 paused
			// frames included.
			for (int i = 0; i < n; i++, escalas.Add(mano.localScale.x)) Motor.Cuadros(1);
		}
		Cuadros(34);
		Assert.Equal(Vector3.zero, chispa.localScale);
		var cubo = O("Cubo").transform;
		var parado = cubo.position;
		Assert.NotEqual(O("CuboIni").transform.position, parado);
		Gestor.Estadeando(Estados.EnPausa);
		Cuadros(45);
		Assert.Equal(parado, cubo.position);
		Assert.Equal(1.5f, escalas.Max());
		// After the 1.5 peak the scale comes back to 1, and some step falls while still above 1,
		// so it shrinks in steps rather than snapping back.
		Assert.Contains(1f, escalas.SkipWhile(e => e < 1.5f));
		Assert.Contains(escalas.Zip(escalas.Skip(1)), par => par.Second < par.First && par.Second > 1);
		Gestor.Estadeando(Estados.Jugando);
		Motor.Cuadros(45);
		Assert.NotEqual(parado, cubo.position);
		Motor.Cuadros(200);
		Assert.True(Vector3.Distance(cubo.position, Vector3.zero) <= 0.15f && cubo.gameObject.activeSelf);
		Motor.Cuadros(200);
		Assert.False(cubo.gameObject.activeSelf);

		var camara = S<ZmbaCam>("MainCamera");
		camara.Shake(2, 1);
		Motor.Cuadros(10);
		Assert.NotEqual(Vector3.zero, camara.transform.position);
		camara.Shake(1, 10);
		Motor.Cuadros(60);
		var antes = camara.transform.position;
		Motor.Cuadros(1);
		// Prueba leaves targetFrameRate at -1, so deltaTime is 1/60, the share of the way to the
		// origin the camera must cover in that one frame.
		Assert.Equal(Vector3.Lerp(antes, Vector3.zero, 1 / 60f), camara.transform.position);
	}
}
