using System.Collections.Generic;
using UnityEngine;
using Xunit;

// F3: CreatePath's A* over Pathnode connections, and CheckPath's gap, step and obstacle rules.
public class PathTests
{
	static GameObject Box(string name, Vector3 center, Vector3 size, int layer)
	{
		GameObject go = new GameObject(name);
		go.layer = layer;
		go.transform.position = center;
		go.AddComponent<BoxCollider>().size = size;
		return go;
	}

	static Pathnode Node(GameObject network, string name, Vector3 position)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = network.transform;
		go.transform.position = position;
		return go.AddComponent<Pathnode>();
	}

	static void Link(Pathnode a, Pathnode b)
	{
		a.connections.Add(b);
		b.connections.Add(a);
	}

	static List<string> Names(List<Pathnode> path)
	{
		return path == null ? null : path.ConvertAll(n => n.name);
	}

	// A walker like the boss on a network: S to E the long way by L or the short way by M, a node C
	// nearest the start but behind a wall, and a node F connected to nothing.
	[Fact]
	public void CreatePathTakesTheCheapestRouteFromTheNearestReachableNodes()
	{
		Engine.Reset("Paths");
		Box("Ground", new Vector3(0, -0.5f, 0), new Vector3(200, 1, 200), 0);
		GameObject network = new GameObject("Network");
		Pathnode s = Node(network, "S", new Vector3(0, 0, 0));
		Pathnode l = Node(network, "L", new Vector3(0, 0, 40));
		Pathnode m = Node(network, "M", new Vector3(20, 0, 10));
		Pathnode e = Node(network, "E", new Vector3(40, 0, 0));
		Pathnode c = Node(network, "C", new Vector3(-8, 0, 0));
		Node(network, "F", new Vector3(80, 0, 80));
		Link(s, l);
		Link(l, e);
		Link(s, m);
		Link(m, e);
		Link(c, s);
		Box("Wall", new Vector3(-6, 2, 0), new Vector3(1, 4, 6), 0);
		Box("Screen", new Vector3(0, 2, 6), new Vector3(12, 4, 1), 0);
		GameObject walker = new GameObject("Walker");
		walker.transform.position = new Vector3(-3, 0, 0);
		walker.layer = 14;
		CharacterController body = walker.AddComponent<CharacterController>();
		body.center = new Vector3(0, 2, 0);
		body.radius = 1.5f;
		body.height = 4;
		Pathfinder finder = walker.AddComponent<Pathfinder>();
		finder.pathNetwork = network;
		Engine.Step(1 / 30f);

		Assert.Equal(new List<string> { "S", "M", "E" }, Names(finder.CreatePath(walker.transform.position, new Vector3(41, 0, 0))));
		// The first node is dropped when the second can be walked to straight away
		Assert.Equal(new List<string> { "M", "E" }, Names(finder.CreatePath(new Vector3(5, 0, -3), new Vector3(41, 0, 0))));
		// Nothing connects to F
		Assert.Null(finder.CreatePath(walker.transform.position, new Vector3(80, 0, 79)));
		// The search starts afresh after a failure
		Assert.Equal(new List<string> { "S", "L" }, Names(finder.CreatePath(walker.transform.position, new Vector3(1, 0, 41))));
	}

	[Fact]
	public void CheckPathRefusesWideGapsHighStepsAndObstacles()
	{
		Engine.Reset("Paths");
		Vector3 center = new Vector3(0, 2, 0);
		Box("Ground", new Vector3(0, -0.5f, 0), new Vector3(20, 1, 2), 0);
		Assert.True(Pathfinder.CheckPath(new Vector3(-8, 0, 0), new Vector3(8, 0, 0), center, 0.5f));
		GameObject low = Box("Step", new Vector3(0, 0.5f, 0), new Vector3(2, 1, 2), 0);
		Assert.True(Pathfinder.CheckPath(new Vector3(-8, 0, 0), new Vector3(8, 0, 0), center, 0.5f));
		low.transform.position = new Vector3(0, 1, 0);
		low.transform.localScale = new Vector3(1, 2, 1);
		Assert.False(Pathfinder.CheckPath(new Vector3(-8, 0, 0), new Vector3(8, 0, 0), center, 0.5f));
		low.SetActive(false);

		// A beam over the ray's height that the body would hit; on another layer it is no obstacle
		GameObject beam = Box("Beam", new Vector3(0, 2.5f, 0), new Vector3(1, 1, 2), 13);
		Assert.False(Pathfinder.CheckPath(new Vector3(-8, 0, 0), new Vector3(8, 0, 0), center, 0.5f));
		beam.layer = 8;
		Assert.True(Pathfinder.CheckPath(new Vector3(-8, 0, 0), new Vector3(8, 0, 0), center, 0.5f));

		// Ground with a gap of one step and with a gap of two
		Engine.Reset("Paths");
		GameObject near = Box("Near", new Vector3(-5, -0.5f, 0), new Vector3(10, 1, 2), 0);
		GameObject far = Box("Far", new Vector3(5.5f, -0.5f, 0), new Vector3(9, 1, 2), 0);
		Assert.True(Pathfinder.CheckPath(new Vector3(-8, 0, 0), new Vector3(8, 0, 0), center, 0.5f));
		far.transform.position = new Vector3(6.5f, -0.5f, 0);
		Assert.False(Pathfinder.CheckPath(new Vector3(-8, 0, 0), new Vector3(8, 0, 0), center, 0.5f));
		// A gap of one step in ground raised 4 m: over it the probe keeps its height
		near.transform.position += Vector3.up * 4;
		far.transform.position = new Vector3(5.5f, 3.5f, 0);
		Assert.True(Pathfinder.CheckPath(new Vector3(-8, 4, 0), new Vector3(8, 4, 0), center, 0.5f));
	}
}
